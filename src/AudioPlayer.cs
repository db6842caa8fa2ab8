using UnityEngine;

public class AudioPlayer: MonoBehaviour {
	//Скин для GUI кнопок
	public GUISkin skin;
	
	//текстуры с изображеним звука
	public Texture muteTexture, unmuteTexture;
	private Texture volTexture;

	//Показывае заглушен или нет звук
	public bool  isMute;

	//Текст в PlayerPrefs, который отвечает за muteTexture/unmuteTexture
	public string is_Mute;

	//Здесь должен быть GameObject, ко всем проигрываемым звукам обращатся исходя из этого объекта
	public GameObject audioPlayer;

	//Звуки подключаем в инспекторе
	public AudioClip swipeSound, buttonSound;

	//Пустой стиль GUI
	public GUIStyle emptyStyle;

	private void Awake() {
		//Статус звука
		if(PlayerPrefs.HasKey("isMute")) {
			is_Mute = PlayerPrefs.GetString ("isMute");
			// bool.Parse accepts only "true" or "false" in any letter case, so any other stored
			// text throws here.
			isMute = bool.Parse(is_Mute);
			
			// When muted, the listener is silenced and the saved volume is not applied.
			if (isMute) {
				volTexture = muteTexture;
				AudioListener.volume = 0;
			}

			if (!isMute) {
				volTexture = unmuteTexture;
				AudioListener.volume = 1;

				//Громкость
				audio.volume = PlayerPrefs.GetFloat("volume");
			}


		}else{

			// On first launch, defaults of sound on and 70% volume are stored, then read back as
			// on a normal start.
			PlayerPrefs.SetFloat("volume", 0.7f);
			PlayerPrefs.SetString("isMute", "false");
			is_Mute = PlayerPrefs.GetString ("isMute");
			
			volTexture = unmuteTexture;
			
			AudioListener.volume = 1;
			
			//Громкость
			audio.volume = PlayerPrefs.GetFloat("volume");
		}		
	}

	private void OnGUI(){
		//Подключаем скин
		GUI.skin = skin;
	}
	
	//используем sound, чтобы определить какой звук надо проиграть
	public void playSound(string sound){
		if (!isMute) {
			AudioSource sfx = audioPlayer.audio;

			// Any name other than "swipe" or "button" plays nothing.
			switch(sound){
				//Если swipe, то выбираем звук соответсвующего объекта, ставим клип и воспроизводим
				//Пояснение: каждый звук заранее назначен в инспекторе, поэтому мы просто выбираем, что именно нам нужно проиграть
				case "swipe": sfx.clip = swipeSound; sfx.Play(); break;
				case "button": sfx.clip = buttonSound; sfx.Play(); break;
			}
		}
	}
}
