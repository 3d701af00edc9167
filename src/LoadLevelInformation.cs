using System;
using UnityEngine;

/// <summary>
/// One category of the picture chooser.
/// </summary>
[Serializable]
public class LoadLevelInformation {
    public Texture2D[] images;
}
