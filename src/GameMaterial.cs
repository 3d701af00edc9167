using UnityEngine;

/// <summary>
/// Holds the chosen picture: index1 is its category, index2 its place in that category.
/// </summary>
public class GameMaterial : MonoBehaviour {
    public int index1, index2;
}
