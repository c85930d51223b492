/*
 * Expands and collapses a settings menu of home, music and sound buttons, and toggles the saved
 * music and sound flags. Each click adds new TweenPosition components that move the three buttons
 * out from the settings button, or back onto it, over 0.2 s. The settings button stays disabled
 * until the finish callback destroys those components and re-enables it. On collapse, that
 * callback also hides the three buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingButtonsScript : MonoBehaviour {
	public SoundController _soundController;

	public GameObject settingBtn;
	public GameObject homeBtn;
	public GameObject musicBtn;
	public GameObject soundBtn;

	public Image imgMusicBtn;
	public Image imgSoundBtn;

	public Sprite musicOnSprite;
	public Sprite musicOffSprite;
	public Sprite SoundOnSprite;
	public Sprite SoundOffSprite;

	/// <summary>
	/// True while the menu is collapsed, which means the next click expands it.
	/// </summary>
	private bool settingClick = true;

	void Start()
	{
		_soundController = GameObject.FindObjectOfType<SoundController>();

		if (!MyUtils.GetBool("Music"))
		{
			imgMusicBtn.sprite = musicOffSprite;
		}
		if (!MyUtils.GetBool("Sound"))
		{
			imgSoundBtn.sprite = SoundOffSprite;
		}
	}

	/// <summary>
	/// When expanding, music moves 90 right, sound moves 80 right to 65 below music's height, and
	/// home drops to 65 below sound's height. When collapsing, all three return to the settings
	/// button's position. All tweens last 0.2 s, so only one of them (music when expanding, sound
	/// when collapsing) carries the finish callback.
	/// </summary>
	public void settingBtnClick()
	{
        Debug.Log("Setting Click Bool --" +  settingClick);
		settingBtn.GetComponent<Button> ().interactable = false;
		homeBtn.SetActive (true);
		musicBtn.SetActive (true);
		soundBtn.SetActive (true);
		if (settingClick) {
                Debug.Log("Setting Click Bool --" + settingClick);
            settingClick = false;


			homeBtn.AddComponent<TweenPosition>();
			homeBtn.GetComponent<TweenPosition>().from = homeBtn.transform.localPosition;
			homeBtn.GetComponent<TweenPosition>().to = new Vector2(homeBtn.transform.localPosition.x, soundBtn.transform.localPosition.y-65);
			homeBtn.GetComponent<TweenPosition>().duration = 0.2f;
			homeBtn.GetComponent<TweenPosition>().enabled = true;

			soundBtn.AddComponent<TweenPosition>();
			soundBtn.GetComponent<TweenPosition>().from = soundBtn.transform.localPosition;
			soundBtn.GetComponent<TweenPosition>().to = new Vector2(soundBtn.transform.localPosition.x+80, musicBtn.transform.localPosition.y-65);
			soundBtn.GetComponent<TweenPosition>().duration = 0.2f;
			soundBtn.GetComponent<TweenPosition>().enabled = true;

			musicBtn.AddComponent<TweenPosition>();
			musicBtn.GetComponent<TweenPosition>().from = musicBtn.transform.localPosition;
			musicBtn.GetComponent<TweenPosition>().to = new Vector2(musicBtn.transform.localPosition.x+90, musicBtn.transform.localPosition.y);
			musicBtn.GetComponent<TweenPosition>().duration = 0.2f;
			musicBtn.GetComponent<TweenPosition>().enabled = true;
			musicBtn.GetComponent<TweenPosition>().AddOnFinished(settigAnimFinish);
		} else {
			settingClick=true;

			homeBtn.AddComponent<TweenPosition>();
			homeBtn.GetComponent<TweenPosition>().from = homeBtn.transform.localPosition;
			homeBtn.GetComponent<TweenPosition>().to = settingBtn.transform.localPosition;
			homeBtn.GetComponent<TweenPosition>().duration = 0.2f;
			homeBtn.GetComponent<TweenPosition>().enabled = true;

			musicBtn.AddComponent<TweenPosition>();
			musicBtn.GetComponent<TweenPosition>().from = musicBtn.transform.localPosition;
			musicBtn.GetComponent<TweenPosition>().to = settingBtn.transform.localPosition;
			musicBtn.GetComponent<TweenPosition>().duration = 0.2f;
			musicBtn.GetComponent<TweenPosition>().enabled = true;

			soundBtn.AddComponent<TweenPosition>();
			soundBtn.GetComponent<TweenPosition>().from = soundBtn.transform.localPosition;
			soundBtn.GetComponent<TweenPosition>().to = settingBtn.transform.localPosition;
			soundBtn.GetComponent<TweenPosition>().duration = 0.2f;
			soundBtn.GetComponent<TweenPosition>().enabled = true;
			soundBtn.GetComponent<TweenPosition>().AddOnFinished(settigAnimFinish);
		}
    }
	/// <summary>
	/// Removes the tweens added by the last click, so the next click can add new ones. settingClick
	/// is true again here only after a collapse, and only then are the buttons hidden.
	/// </summary>
	public void settigAnimFinish()
	{
		settingBtn.GetComponent<Button> ().interactable = true;
		Destroy (homeBtn.GetComponent<TweenPosition> ());
		Destroy (musicBtn.GetComponent<TweenPosition> ());
		Destroy (soundBtn.GetComponent<TweenPosition> ());
		if (settingClick) {
			homeBtn.SetActive (false);
			musicBtn.SetActive (false);
			soundBtn.SetActive (false);
		}
		if(_soundController != null)
		{
			_soundController.PlayButtonTap2Sound();	
		}
	}

	public void HomeButtonClick(string scene)
	{
		_soundController.PlayButtonTap2Sound();
		Application.LoadLevel (scene);
	}

	/// <summary>
	/// Saves the music flag and starts or stops the background music to match.
	/// </summary>
	public void MusicBtnClick()
	{
		if(MyUtils.GetBool("Music"))
		{
			imgMusicBtn.sprite = musicOffSprite;
			MyUtils.SetBool("Music", false);
			_soundController.StopBgMusic();
		}
		else if(!MyUtils.GetBool("Music"))
		{
			imgMusicBtn.sprite = musicOnSprite;
			MyUtils.SetBool("Music", true);
			_soundController.PlayBgMusic();
		}
	}
	/// <summary>
	/// Saves the sound flag. Every SoundController effect checks this flag, so switching it off
	/// mutes all effects from the next play call.
	/// </summary>
	public void SoundBtnClick()
	{
		if(MyUtils.GetBool("Sound"))
		{
			imgSoundBtn.sprite = SoundOffSprite;
			MyUtils.SetBool("Sound", false);
			
		}
		else if(!MyUtils.GetBool("Sound"))
		{
			imgSoundBtn.sprite = SoundOnSprite;
			_soundController.PlayButtonTap2Sound();
			MyUtils.SetBool("Sound", true);
		}
	}
}
