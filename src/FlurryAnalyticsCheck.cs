/*
 * Static analytics hooks, one taking an event name and one ending a session; each checks only
 * whether the build is running as the iOS player.
 */
using UnityEngine;

public class FlurryAnalyticsCheck : MonoBehaviour {

    // Use this for initialization
    void Start () {
        
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public static void StartFlurry(string EventsName) {
        if (Application.platform != RuntimePlatform.Android && Application.platform == RuntimePlatform.IPhonePlayer) {
        }


    }

    public static void EndSessionFlurry() {
        if (Application.platform != RuntimePlatform.Android && Application.platform == RuntimePlatform.IPhonePlayer) {
        }

    }
}
