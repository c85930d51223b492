/*
 * Brings the barbecue scene in line with saved progress when it loads. Start first runs
 * itemsEnable, which reveals ingredients and juices by comparing GameManagerScript.currentLevel
 * with a threshold for each item and saves each reveal in PlayerPrefs. It then reads upgrade
 * levels from PlayerPrefs to swap ingredient and juice machine sprites, and to show lock overlays
 * on the steak and fish dishes and stoves. A key holding a value the branches do not test leaves
 * that part of the scene as it was authored.
 */
using UnityEngine;

public class BarBQItemsUnlock : MonoBehaviour
{
	public SpriteRenderer CucumberImage,MusturdImage,OnionImage,LemonImage,SteakImage,HotDogImage,FishImage,PrownImage;
	public SpriteRenderer juiceMachine,juiceMachineFront;
	public Sprite[] CucumberSprite,MusturdSprite,OnionSprite,LemonSprite,SteakSprite,HotDogSprite,FishSprite,PrownSprite,juiceMachineSprites,juiceMachineFrontSprites;
	public GameObject SteakDishesLock1 , SteakDishesLock2 , FishDishesLock1 , FishDishesLock2,SteakStoveLock1,SteakStoveLock2,FishStoveLock1,
	FishStoveLock2,SteakDishes1,SteakDishes2,FishDishes1,FishDishes2,cucumber,
		onion,HotDog,Prown,mangoJuice2,musturd,lemon,kiwiJuice3;
	// Use this for initialization
	void Start ()
	{
		itemsEnable ();
		// Each ingredient key works the same way: 1 selects element 0 of its sprite array, 2
		// selects element 1, and 0 or any other value keeps the sprite set in the scene, so each
		// array needs at least two entries once its key can reach 2.
		if (PlayerPrefs.GetInt ("Cucumber") == 1) {
			CucumberImage.sprite = CucumberSprite [0];
		} else		if (PlayerPrefs.GetInt ("Cucumber") == 2) {
			CucumberImage.sprite = CucumberSprite [1];
		}
		if (PlayerPrefs.GetInt ("Mustard") == 1) {
			MusturdImage.sprite = MusturdSprite [0];
		} else if (PlayerPrefs.GetInt ("Mustard") == 2) {
			MusturdImage.sprite = MusturdSprite [1];
		}
		if (PlayerPrefs.GetInt ("Onion") == 1) {
			OnionImage.sprite = OnionSprite [0];
		} else		if (PlayerPrefs.GetInt ("Onion") == 2) {
			OnionImage.sprite = OnionSprite [1];
		}
		if (PlayerPrefs.GetInt ("Lemon") == 1) {
			LemonImage.sprite = LemonSprite [0];
		} else if (PlayerPrefs.GetInt ("Lemon") == 2) {
			LemonImage.sprite = LemonSprite [1];
		}
		if (PlayerPrefs.GetInt ("Steak") == 1) {
			SteakImage.sprite = SteakSprite [0];
		} else if (PlayerPrefs.GetInt ("Steak") == 2) {
			SteakImage.sprite = SteakSprite [1];
		}
		if (PlayerPrefs.GetInt ("HotDog") == 1) {
			HotDogImage.sprite = HotDogSprite [0];
		} else if (PlayerPrefs.GetInt ("HotDog") == 2) {
			HotDogImage.sprite = HotDogSprite [1];
		}
		if (PlayerPrefs.GetInt ("Fish") == 1) {
			FishImage.sprite = FishSprite [0];
		} else if (PlayerPrefs.GetInt ("Fish") == 2) {
			FishImage.sprite = FishSprite [1];
		}
		if (PlayerPrefs.GetInt ("Prown") == 1) {
			PrownImage.sprite = PrownSprite [0];
		} else if (PlayerPrefs.GetInt ("Prown") == 2) {
			PrownImage.sprite = PrownSprite [1];
		}
		// Dish keys act as a count of unlocked slots: 0 shows both locks and hides both dishes, 1
		// locks and hides only the second, and higher values change nothing, leaving whatever the
		// scene has active.
		if (PlayerPrefs.GetInt ("SteaksDishes") == 0) {
			SteakDishesLock1.SetActive (true);
			SteakDishesLock2.SetActive (true);
			SteakDishes1.SetActive (false);
			SteakDishes2.SetActive (false);
		} else if (PlayerPrefs.GetInt ("SteaksDishes") == 1) {
			SteakDishesLock2.SetActive (true);
			SteakDishes2.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("FishDishes") == 0) {
			FishDishesLock1.SetActive (true);
			FishDishesLock2.SetActive (true);
			FishDishes1.SetActive (false);
			FishDishes2.SetActive (false);
		} else if (PlayerPrefs.GetInt ("FishDishes") == 1) {
			FishDishesLock2.SetActive (true);
			FishDishes2.SetActive (false);
		}
		// Stoves follow the same 0/1 pattern but only toggle the two lock overlays; no stove
		// object is hidden here.
		if (PlayerPrefs.GetInt ("SteaksStove") == 0) {
			SteakStoveLock1.SetActive (true);
			SteakStoveLock2.SetActive (true);
		} else if (PlayerPrefs.GetInt ("SteaksStove") == 1) {
			SteakStoveLock2.SetActive (true);
		}

		if (PlayerPrefs.GetInt ("FishStove") == 0) {
			FishStoveLock1.SetActive (true);
			FishStoveLock2.SetActive (true);
		} 
		else if (PlayerPrefs.GetInt ("FishStove") == 1) {
			FishStoveLock2.SetActive (true);
		}
		// The machine and its front renderer take the same index, so the two sprite arrays must
		// stay in step.
		if (PlayerPrefs.GetInt ("JuiceMachine") == 1) {
			juiceMachine.sprite = juiceMachineSprites [0];
			juiceMachineFront.sprite = juiceMachineFrontSprites [0];
		}
		else if (PlayerPrefs.GetInt ("JuiceMachine") == 2) {
			juiceMachine.sprite = juiceMachineSprites [1];
			juiceMachineFront.sprite = juiceMachineFrontSprites [1];
		}

	}
	/// <summary>
	/// Each of the eight items follows one pattern: while its LockItem flag is 0, it appears only
	/// once currentLevel reaches its threshold, and at that point the flag is saved as 1 so the
	/// item stays visible on later loads even at a lower level. For example, at currentLevel 10 the
	/// cucumber (7) and onion (9) are revealed and flagged, while HotDog (11) and the later items
	/// stay as the scene set them.
	/// </summary>
	void itemsEnable() {
		if (PlayerPrefs.GetInt ("LockItem1") == 0) {
			if (GameManagerScript.currentLevel >= 7) {
				PlayerPrefs.SetInt ("LockItem1", 1);
				cucumber.SetActive (true);
			}
		} else {
			cucumber.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("LockItem2") == 0) {
			if (GameManagerScript.currentLevel >= 9) {
				PlayerPrefs.SetInt ("LockItem2", 1);
				onion.SetActive (true);

			}
		} else {
			onion.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("LockItem3") == 0) {
			if (GameManagerScript.currentLevel >= 11) {
				PlayerPrefs.SetInt ("LockItem3", 1);
				HotDog.SetActive (true);
			}
		} else {
			HotDog.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("LockItem4") == 0) {
			if (GameManagerScript.currentLevel >= 13) {
				PlayerPrefs.SetInt ("LockItem4", 1);
				Prown.SetActive (true);
			}
		} else {
			Prown.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("LockItem5") == 0) {
			if (GameManagerScript.currentLevel >= 15) {
				PlayerPrefs.SetInt ("LockItem5", 1);
				mangoJuice2.SetActive (true);
				// Activation comes before the message because startJuiceFilling, as written in
				// JuiceSelectionScript, starts a coroutine, which Unity will not run on an
				// inactive object.
				mangoJuice2.SendMessage ("startJuiceFilling");
			}
		} else {
			mangoJuice2.SetActive (true);
			mangoJuice2.SendMessage ("startJuiceFilling");
		}
		if (PlayerPrefs.GetInt ("LockItem6") == 0) {
			if (GameManagerScript.currentLevel >= 17) {
				PlayerPrefs.SetInt ("LockItem6", 1);
				musturd.SetActive (true);
			}
		} else {
			musturd.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("LockItem7") == 0) {
			if (GameManagerScript.currentLevel >= 19) {
				PlayerPrefs.SetInt ("LockItem7", 1);
				lemon.SetActive (true);
			}
		} else {
			lemon.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("LockItem8") == 0) {
			if (GameManagerScript.currentLevel >= 21) {
				PlayerPrefs.SetInt ("LockItem8", 1);
				kiwiJuice3.SetActive (true);
				kiwiJuice3.SendMessage ("startJuiceFilling");
			}
		} else {
			kiwiJuice3.SetActive (true);
			kiwiJuice3.SendMessage ("startJuiceFilling");
		}
	}

}
