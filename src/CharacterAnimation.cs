using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Customer character; Character selects which one is shown.
/// </summary>
public class CharacterAnimation : MonoBehaviour {

	public GameManagerScript _gamePlayManager;

	public int Character; //1. BoyCharacter, //2. Teacher, 3.Police

	public int happySpriteIndex; /// index of the sprite are local sprite particular of this index
	public int normalSpriteIndex;
	public int angrySpriteIndex;

	/// <summary>
	/// Patience time for the heart display, in seconds.
	/// </summary>
	public float heartPatienceTime;//sample heart time 5sec
	IEnumerator healthRoutine;


	// Use this for initialization
	void Start () {
		
	}


}
