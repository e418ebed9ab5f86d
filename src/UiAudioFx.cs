/*
 * Central sound player, exposed through the static audioFX that Awake sets. Awake builds five
 * looping and ten one-shot 3D AudioSources, plus one 2D one-shot source and one 2D looping source,
 * each on a new object parked at height 200. The Play methods map game events to clips: positional
 * ones go through PlaySound3D or PlaySound3DLoop, which hand out pooled sources round-robin. The
 * rest use audio2D or audio2DLoop. ChangeVol and ChangeVolP reapply volume across every source.
 */
using UnityEngine;
using System.Collections;

public class UiAudioFx : MonoBehaviour {
	public static 	UiAudioFx 		audioFX;

	public AudioSource  		audio2D;
	public AudioSource			audio2DLoop;
	public AudioClip				bulletImpact;
	public AudioClip				audioLaserImpact;
	public AudioClip				audioExplosion;
	public AudioClip				audioBeamExplosion;
	public AudioClip				shotGunImpact;
	public AudioClip				reload;
	public AudioClip				audioAlienDead;
	public AudioClip				audioAlienBabas;
	public AudioClip				audioAlienLaser;
	public AudioClip				audioAlienPortal;
	public AudioClip     		beamOn;
	public AudioClip     		beamLoop;
	public AudioClip     		beamOff;
	public AudioClip				audioDoor;
	public AudioClip				audioDoorLaser;
	public AudioClip				audioCrate;
	public AudioClip				laserTrap;
	public AudioClip				spikeTrap;
	public AudioClip				fireOn;
	public AudioClip				fireOff;
	public AudioClip				fireLoop;
	public AudioClip				audioPickUp;
	public AudioClip				audioDrop;
	public AudioClip				audioShield;
	public AudioClip				audioArmor;
	public AudioClip				audioHealth;
	public AudioClip				audioFire;
	public AudioClip				audioSpeed;
	public AudioClip				audioButton;
	public AudioClip				audioError;
	public AudioClip				audioDifficulty;

	/// <summary>
	/// Pool for positional looping sounds; audio3DLoopCount is the next slot to try.
	/// </summary>
	private AudioSource[]		audio3DLoop = new AudioSource[5];
	private Transform[]			audio3DTLoop = new Transform[5];
	private int							audio3DLoopCount = 0;
	
	/// <summary>
	/// Pool for positional one-shots; audio3DCount is the next slot to reuse.
	/// </summary>
	private AudioSource[]		audio3D = new AudioSource[10];
	private Transform[]			audio3DT = new Transform[10];
	private int							audio3DCount = 0;

	void Awake () {
		audioFX = this;
		
		GameObject go;
		for (int i = 0; i < audio3DLoop.Length; i++) {
			go = new GameObject("Audio3DLoop" + i);
			// Parked at height 200 until a sound moves it to its own position.
			go.transform.position = new Vector3(0, 200, 0);
			audio3DTLoop[i] = go.transform;			
			audio3DLoop[i] = go.AddComponent<AudioSource>();
			// Doppler is off, and spatialBlend 1 makes the source fully 3D. Volume falls linearly
			// from full at 4 units to silence at 30.
			audio3DLoop[i].dopplerLevel = 0;
			audio3DLoop[i].rolloffMode = AudioRolloffMode.Linear;
			audio3DLoop[i].playOnAwake = false;
			audio3DLoop[i].spatialBlend = 1;
			audio3DLoop[i].minDistance = 4;
			audio3DLoop[i].maxDistance = 30;
			// 3D sources play at the full effects volume, while the 2D ones below get 75 percent
			// of it.
			audio3DLoop[i].volume = GeneralVars.nFx;
			audio3DLoop [i].loop = true;
		}
		
		for (int i = 0; i < audio3D.Length; i++) {
			go = new GameObject("Audio3D" + i);
			go.transform.position = new Vector3(0, 200, 0);
			audio3DT[i] = go.transform;			
			audio3D[i] = go.AddComponent<AudioSource>();
			audio3D[i].dopplerLevel = 0;
			audio3D[i].rolloffMode = AudioRolloffMode.Linear;
			audio3D[i].playOnAwake = false;
			audio3D[i].spatialBlend = 1;
			audio3D[i].minDistance = 4;
			audio3D[i].maxDistance = 30;
			audio3D[i].volume = GeneralVars.nFx;
			audio3D [i].loop = false;
		}
	
		go = new GameObject("Audio2D");
		go.transform.position = new Vector3(0, 200, 0);
		audio2D = go.AddComponent<AudioSource>();
		audio2D.playOnAwake = false;
		audio2D.spatialBlend = 0;
		// With nFx 0.8 this gives 0.6.
		audio2D.volume = 0.75f * GeneralVars.nFx;
		audio2D.loop = false;

		go = new GameObject("Audio2DLoop");
		go.transform.position = new Vector3(0, 200, 0);
		audio2DLoop = go.AddComponent<AudioSource>();
		audio2DLoop.playOnAwake = false;
		audio2DLoop.spatialBlend = 0;
		audio2DLoop.volume = 0.75f * GeneralVars.nFx;
		audio2DLoop.loop = true;
	}
	
	/// <summary>
	/// Reapplies GeneralVars.nFx after it changes, keeping the same split as Awake: full volume on
	/// 3D sources and 75 percent on 2D ones.
	/// </summary>
	public void ChangeVol() {
		for (int i = 0; i < audio3DLoop.Length; i++) {
			audio3DLoop[i].volume = GeneralVars.nFx;
		}
		
		for (int i = 0; i < audio3D.Length; i++) {
		audio3D[i].volume = GeneralVars.nFx;
		}
		audio2D.volume = 0.75f * GeneralVars.nFx;
		audio2DLoop.volume = 0.75f * GeneralVars.nFx;
	}

	/// <summary>
	/// Sets an explicit volume num instead of nFx: 0.5 gives 0.5 on 3D sources and 0.375 on 2D
	/// ones.
	/// </summary>
	public void ChangeVolP(float num) {
		for (int i = 0; i < audio3DLoop.Length; i++) {
			audio3DLoop[i].volume = num;
		}

		for (int i = 0; i < audio3D.Length; i++) {
			audio3D[i].volume = num;
		}
		
		audio2DLoop.volume = 0.75f * num;
		audio2D.volume = 0.75f * num;
	}

	/// <summary>
	/// Plays clip audio looping at pos for time seconds. If the next slot is still busy, the
	/// request is dropped and the counter stays put, so the same slot is tried again on the next
	/// call.
	/// </summary>
	public void PlaySound3DLoop (float time, Vector3 pos, AudioClip audio) {
		if (!audio3DLoop[audio3DLoopCount].isPlaying) {
			audio3DTLoop[audio3DLoopCount].position = pos;
			audio3DLoop[audio3DLoopCount].clip = audio;
			audio3DLoop[audio3DLoopCount].Play();
			// The slot index is passed by value, so later changes to the counter don't affect
			// which source this coroutine stops.
			StartCoroutine(StopLoop(time,audio3DLoopCount));
			
			audio3DLoopCount++;
			if (audio3DLoopCount >= audio3DLoop.Length) {
				audio3DLoopCount = 0;
			}
		}
	}

	/// <summary>
	/// Waits time seconds, then stops loop slot num. This overload is separate from the public
	/// parameterless StopLoop, which only stops audio2DLoop.
	/// </summary>
	IEnumerator StopLoop (float time, int num) {
		yield return new WaitForSeconds (time);
		audio3DLoop[num].Stop();	
	}

	/// <summary>
	/// Plays a one-shot clip at pos on the next of ten sources without checking whether it is busy,
	/// so an eleventh overlapping sound restarts the oldest slot with the new clip.
	/// </summary>
	public void PlaySound3D (Vector3 pos, AudioClip audio) {
		audio3DT[audio3DCount].position = pos;
		audio3D[audio3DCount].clip = audio;
		audio3D[audio3DCount].Play();
		
		// Wraps from slot 9 back to 0.
		audio3DCount++;
		if (audio3DCount >= audio3D.Length) {
			audio3DCount = 0;
		}
	}
	
	/// <summary>
	/// Positional wrappers: each one plays its clip through PlaySound3D at the given point.
	/// </summary>
	public void PlayBulletImpact (Vector3 pos) {
		PlaySound3D(pos, bulletImpact);
	}

	public void PlayLaserImpact (Vector3 pos) {
		PlaySound3D(pos, audioLaserImpact);
	}

	public void ShotGunImpact (Vector3 pos) {
		PlaySound3D(pos, shotGunImpact);
	}

	public void PlayExplosion (Vector3 pos) {
		PlaySound3D(pos, audioExplosion);
	}

	public void PlayBeamExplosion (Vector3 pos) {
		PlaySound3D(pos, audioBeamExplosion);
	}

	public void PlayAlienDead (Vector3 pos) {
		PlaySound3D(pos, audioAlienDead);
	}

	public void PlayAlienBabas (Vector3 pos) {
		PlaySound3D(pos, audioAlienBabas);
	}

	public void PlayAlienLaser (Vector3 pos) {
		PlaySound3D(pos, audioAlienLaser);
	}

	public void PlayDoor (Vector3 pos) {
		PlaySound3D(pos, audioDoor);
	}

	public void PlayDoorLaser (Vector3 pos) {
		PlaySound3D(pos, audioDoorLaser);
	}

	public void PlayCrate (Vector3 pos) {
		PlaySound3D(pos, audioCrate);
	}

	/// <summary>
	/// Non-positional wrappers use PlayOneShot on audio2D, so several of them can overlap on one
	/// source.
	/// </summary>
	public void PlayAlienPortal () {
		audio2D.PlayOneShot(audioAlienPortal);
	}
	
	public void PlayDrop () {		
		audio2D.PlayOneShot(audioDrop);
	}
	
	public void PlayShield () {		
		audio2D.PlayOneShot(audioShield);
	}
	
	public void PlayArmor () {		
		audio2D.PlayOneShot(audioArmor);
	}
	
	public void PlayHealth () {		
		audio2D.PlayOneShot(audioHealth);
	}
	
	public void PlayFire () {		
		audio2D.PlayOneShot(audioFire);
	}
	
	public void PlaySpeed () {		
		audio2D.PlayOneShot(audioSpeed);
	}

	public void PlayPickUp() {		
		audio2D.PlayOneShot(audioPickUp);
	}
	
	public void PlayReload () {
		audio2D.PlayOneShot(reload);
	}

	public void PlayError() {
		audio2D.PlayOneShot(audioError);
	}

	public void PlayDifficulty() {
		audio2D.PlayOneShot(audioDifficulty);
	}

	public void PlayLaserTrap() {
		audio2D.PlayOneShot(laserTrap);
	}

	public void PlaySpikeCollision(Vector3 pos) {	
		PlaySound3D(pos, audioArmor);
	}

	public void PlayButton() {		
		audio2D.PlayOneShot(audioButton);
	}

	public void PlayFireOn (Vector3 pos) {		
		PlaySound3D(pos, fireOn);
	}

	public void PlayFireOff (Vector3 pos) {		
		PlaySound3D(pos, fireOff);
	}

	/// <summary>
	/// Looping fire sound at pos for time seconds, subject to the free-slot check in
	/// PlaySound3DLoop.
	/// </summary>
	public void PlayFireLoop (float time, Vector3 pos) {		
		PlaySound3DLoop(time, pos, fireLoop);
	}

	public void PlayBeamOn (Vector3 pos) {
		PlaySound3D(pos, beamOn);
	}

	public void PlayBeamOff (Vector3 pos) {
		PlaySound3D(pos, beamOff);
	}

	public void PlayBeamLoop (float time, Vector3 pos) {
		PlaySound3DLoop(time, pos, beamLoop);
	}

	public void PlayBeamOn2D () {
		audio2D.PlayOneShot(beamOn);
	}
	
	public void PlayBeamOff2D () {		
		audio2D.PlayOneShot(beamOff);
	}
	
	/// <summary>
	/// Looping 2D clips share audio2DLoop: starting one replaces whichever loop was playing, and
	/// StopLoop() ends it.
	/// </summary>
	public void PlayBeamLoop2D () {
		audio2DLoop.clip = beamLoop;
		audio2DLoop.Play();
	}

	public void PlayFireOn2D () {		
		audio2D.PlayOneShot(fireOn);
	}
	
	public void PlayFireOff2D () {		
		audio2D.PlayOneShot(fireOff);
	}
	
	public void PlayFireLoop2D () {
		audio2DLoop.clip = fireLoop;
		audio2DLoop.Play();
	}
	
	public void StopLoop () {
		audio2DLoop.Stop();
	}
}
