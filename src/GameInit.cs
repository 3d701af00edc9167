/*
 * Holds two static values that any script can read without an instance of the component: a count
 * and an ordered table of reverse-domain style string identifiers. The Start and Update callbacks
 * are empty, so attaching this component to a scene object does nothing at startup or on any
 * frame. The data is ready once the class is first touched, because C# runs static field
 * initializers before their first use.
 */
using UnityEngine;

/// <summary>
/// Derives from MonoBehaviour so it can be attached to a GameObject, but none of its members use an
/// instance, so callers read GameInit.GameCount and GameInit.NameSpace directly.
/// </summary>
public class GameInit : MonoBehaviour {
	/// <summary>
	/// Public and not readonly, so any script may change it at runtime and every later reader sees
	/// the new value. It is a literal, not taken from NameSpace.Length: the table holds 100
	/// entries, so code that uses GameCount as a bound over NameSpace reaches only indexes 0 to 51.
	/// </summary>
	public static int GameCount = 52;
	/// <summary>
	/// Entries are grouped by theme, and the array is indexed by position, so inserting or removing
	/// one shifts the index of every later entry for any code that keeps an index into it. Neither
	/// the field nor the array is read-only, so code can replace the whole table or single entries
	/// at runtime.
	/// </summary>
	public static string[] NameSpace = { 
	"com.coloringbook.cat"
	,"com.soltenor.coloringbook.dog"
	,"com.soltenor.coloringbook.bird"
	,"com.soltenor.coloringbook.elephant"
	,"com.soltenor.coloringbook.duck"
	,"com.soltenor.coloringbook.tortoise"
	,"com.soltenor.coloringbook.horse"
	,"com.soltenor.coloringbook.fish"
	,"com.soltenor.coloringbook.rabbit"
	,"com.soltenor.coloringbook.lion"
	,"com.soltenor.coloringbook.mouse"
	,"com.soltenor.coloringbook.stork"
	,"com.soltenor.coloringbook.snake"
	,"com.soltenor.coloringbook.bear"
	,"com.soltenor.coloringbook.cock"
	,"com.soltenor.coloringbook.owl"
	,"com.soltenor.coloringbook.fox"
	,"com.soltenor.coloringbook.camel"
	,"com.soltenor.coloringbook.bigfish"
	,"com.soltenor.coloringbook.insect"
	,"com.soltenor.coloringbook.parrot"
	,"com.soltenor.coloringbook.cutebat"
	,"com.soltenor.coloringbook.sheep"
	,"com.soltenor.coloringbook.cow"
	,"com.soltenor.coloringbook.hedgehog"
	,"com.soltenor.coloringbook.crocodile"
	,"com.soltenor.coloringbook.chameleon"
	,"com.soltenor.coloringbook.cuteanimal"
	,"com.soltenor.coloringbook.sealife"
	,"com.soltenor.coloringbook.animals"
	,"com.soltenor.coloringbook.zoo"
	,"com.soltenor.coloringbook.funyanimals"
	,"com.soltenor.coloringbook.wildanimals"
	,"com.soltenor.coloringbook.smallanimals"
	,"com.soltenor.coloringbook.funnypanda"
	,"com.soltenor.coloringbook.coloranimals"
	,"com.soltenor.coloringbook.biganimals"
	,"com.soltenor.coloringbook.speedanimals"
	,"com.soltenor.coloringbook.forestanimals"
	,"com.soltenor.coloringbook.funny2animals"
	,"com.soltenor.coloringbook.drink"
	,"com.soltenor.coloringbook.sugar"
	,"com.soltenor.coloringbook.food"
	,"com.soltenor.coloringbook.cake"
	,"com.soltenor.coloringbook.icecream"
	,"com.soltenor.coloringbook.sport"
	,"com.soltenor.coloringbook.boy"
	,"com.soltenor.coloringbook.girl"
	,"com.soltenor.coloringbook.playchildren"
	,"com.soltenor.coloringbook.sportchildren"
	,"com.soltenor.coloringbook.makeup"
	,"com.soltenor.coloringbook.magician"
	,"com.soltenor.coloringbook.clown"
	,"com.soltenor.coloringbook.ballerina"
	,"com.soltenor.coloringbook.jellyfish"
	,"com.soltenor.coloringbook.sportcar"
	,"com.soltenor.coloringbook.bus"
	,"com.soltenor.coloringbook.ship"
	,"com.soltenor.coloringbook.scooter"
	,"com.soltenor.coloringbook.motorcycle"
	,"com.soltenor.coloringbook.boat"
	,"com.soltenor.coloringbook.car"
	,"com.soltenor.coloringbook.bike"
	,"com.soltenor.coloringbook.train"
	,"com.soltenor.coloringbook.tractor"
	,"com.soltenor.coloringbook.machine"
	,"com.soltenor.coloringbook.policecar"
	,"com.soltenor.coloringbook.airship"
	,"com.soltenor.coloringbook.monstercar"
	,"com.soltenor.coloringbook.ambulance"
	,"com.soltenor.coloringbook.seaview"
	,"com.soltenor.coloringbook.natureview"
	,"com.soltenor.coloringbook.home"
	,"com.soltenor.coloringbook.tree"
	,"com.soltenor.coloringbook.town"
	,"com.soltenor.coloringbook.snowman"
	,"com.soltenor.coloringbook.scarecrow"
	,"com.soltenor.coloringbook.funnycharacter"
	,"com.soltenor.coloringbook.sky"
	,"com.soltenor.coloringbook.world"
	,"com.soltenor.coloringbook.planet"
	,"com.soltenor.coloringbook.aliens"
	,"com.soltenor.coloringbook.space"
	,"com.soltenor.coloringbook.ufo"
	,"com.soltenor.coloringbook.funnysky"
	,"com.soltenor.coloringbook.math"
	,"com.soltenor.coloringbook.alphabet"
	,"com.soltenor.coloringbook.numbers"
	,"com.soltenor.coloringbook.toys"
	,"com.soltenor.coloringbook.bowling"
	,"com.soltenor.coloringbook.musicbox"
	,"com.soltenor.coloringbook.funnytool"
	,"com.soltenor.coloringbook.watches"
	,"com.soltenor.coloringbook.hometool"
	,"com.soltenor.coloringbook.pencil"
	,"com.soltenor.coloringbook.flower"
	,"com.soltenor.coloringbook.plant"
	,"com.soltenor.coloringbook.fruit"
	,"com.soltenor.coloringbook.vegetable"
	,"com.soltenor.coloringbook.fooddrink"
	 
	};
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
