/*
 * Holds the game's audio sources on an object kept across scene loads. Each play method checks the
 * saved Music or Sound flag through MyUtils before playing, so settings changes apply to the next
 * play call. StopBgMusic stops the music without checking any flag.
 */
using UnityEngine;

public class SoundController : MonoBehaviour
{
	public AudioSource _bgMusic;
	public AudioSource _mainmenuMusic;
	public AudioSource _BtnButtonTap1;
	public AudioSource _BtnButtonTap2;
	public AudioSource _popupOpen;
	public AudioSource _cookingSound;
    public AudioSource _dustBinSound;
    public AudioSource _starsSound;

    void Awake()
    {
        // Keeping the object alive means FindObjectOfType in later scenes finds this same
        // instance.
        DontDestroyOnLoad(gameObject);
    }
	
    public void PlayBgMusic()
	{
		if(MyUtils.GetBool("Music"))
		{
            _bgMusic.Play();	
		}
	}
	public void StopBgMusic()
	{
		_bgMusic.Stop();
    }

    public void PlayButtonTap1Sound()
	{
		if(MyUtils.GetBool("Sound"))
		{
			_BtnButtonTap1.Play();	
		}
	}

	public void PlayButtonTap2Sound()
	{
		if(MyUtils.GetBool("Sound"))
		{
			_BtnButtonTap2.Play();	
		}
    }

	public void PopupOpenSound()
	{
		if(MyUtils.GetBool("Sound"))
		{
			_popupOpen.Play();	
		}
    }

	public void playCookingSound()
	{
		if(MyUtils.GetBool("Sound"))
		{
			_cookingSound.Play();	
		}
    }

    public void playdustbinSound()
    {
        if (MyUtils.GetBool("Sound"))
        {
            _dustBinSound.Play();
        }
    }
    public void playStarsSound()
    {
        if (MyUtils.GetBool("Sound"))
        {
            _starsSound.Play();
        }
    }

}
