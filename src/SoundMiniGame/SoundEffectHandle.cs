using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace SoundMiniGame
{
	/// <summary>
	/// Pools sound objects: inactive ones are reused, and a new one is created and kept only when
	/// all are busy.
	/// </summary>
	public class SoundEffectHandle :MonoBehaviour
	{
		public static SoundEffectHandle instance;

		public GameObject obj_Sound;

		public List<GameObject> list_ObjSound;

		private float m_volume;

		private bool m_isMute;

		public List<AudioClip> list_AudioPlayOnly = new List<AudioClip> ();

		void Awake ()
		{
			instance = this;

			m_volume = 1.0f;
			m_isMute = false;
		}

		/// <summary>
		/// Each object is switched off again after timeToPlay seconds by the wait coroutine; an
		/// infinite time keeps it on.
		/// </summary>
		AudioSource instance_Audio (Vector3 pos, float timeToPlay)
		{
			foreach (GameObject _obj in list_ObjSound) {
				if (_obj.activeInHierarchy == false) {
					_obj.SetActive (true);
					_obj.transform.position = pos;
					StartCoroutine (wait (_obj, timeToPlay));
					return _obj.GetComponent<AudioSource>();
				}
			}

			GameObject _newObj = Instantiate(obj_Sound,pos,Quaternion.identity);
			_newObj.transform.parent = this.transform;
			StartCoroutine (wait (_newObj, timeToPlay));
			list_ObjSound.Add (_newObj);
			return _newObj.GetComponent<AudioSource>();
		}

		IEnumerator wait (GameObject obj, float fTime)
		{
			yield return new WaitForSeconds (fTime);
			// Removing the clip lets a play-only clip be played again once no copy of it still plays.
			AudioClip clip = obj.GetComponent<AudioSource>().clip;
			obj.SetActive (false);
			if (!list_ObjSound.Exists (o => o.activeInHierarchy && o.GetComponent<AudioSource>().clip == clip))
				list_AudioPlayOnly.Remove (clip);
		}

		public void turnoff_AllSoundEffect ()
		{
			// Pending timers would switch off objects reused after this.
			StopAllCoroutines ();
			for (int i=0; i<list_ObjSound.Count; i++) {
				list_AudioPlayOnly.Clear ();
				list_ObjSound [i].SetActive (false);
			}
		}

		public void PlayOneShot (AudioClip clip, Vector3 pos, bool isPlayOnly = false)
		{
			if (clip == null)
				return;

			// With isPlayOnly, a clip already playing is skipped rather than doubled.
			if (isPlayOnly) {
				if (!list_AudioPlayOnly.Contains (clip)) {
					list_AudioPlayOnly.Add (clip);
				} else {
					return;
				}
			}

			AudioSource _audio = instance_Audio (pos,clip.length);
			_audio.volume = m_volume;
			_audio.loop = false;
			_audio.clip = clip;
			_audio.Play ();

			// Mute is applied after Play so a reused source takes the current mute state.
			_audio.mute = m_isMute;
		}

		public void PlayRepeat (AudioClip clip, Vector3 pos)
		{
			if (clip == null)
				return;
			// A looping sound has no timer: its object stays on until turnoff_AllSoundEffect.
			AudioSource _audio = instance_Audio (pos,Mathf.Infinity);
			_audio.volume = m_volume;
			_audio.loop = true;
			_audio.clip = clip;
			_audio.Play ();

			_audio.mute = m_isMute;
		}

		public void setVolumeSoundEffect(float fVolume) {
			m_volume = fVolume;
			// Inactive pooled sources are skipped; they take the stored volume when next played.
			for (int i=0; i<list_ObjSound.Count; i++) {
				if(list_ObjSound[i].activeInHierarchy == false) continue;
				list_ObjSound [i].GetComponent<AudioSource> ().volume = m_volume;
			}
		}

		public void setMute(bool mute) {
			m_isMute = mute;
			for (int i=0; i<list_ObjSound.Count; i++) {
				if(list_ObjSound[i].activeInHierarchy == false) continue;
				list_ObjSound [i].GetComponent<AudioSource> ().mute = m_isMute;
			}
		}

	}
}
