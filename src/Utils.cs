/*
 * Static helpers shared by the menus and game scripts: store rating links, AES string encryption
 * with Base64 key and IV, scene switching through GameHelper's managers, sound playback by enum
 * name, hh:mm:ss formatting, TrashMan pool setup and resetting the APIConsts run state. Several
 * wrappers catch and log any exception instead of passing it to the caller.
 */
using UnityEngine;
using Soomla.Store;
using System.Security.Cryptography;
using System.IO;
using System;
using System.Text;
using Soomla;
using System.Xml.Serialization;

public class Utils : MonoBehaviour {

	/// <summary>
	/// Picks the rating link by the ISAMAZONBUILD flag.
	/// </summary>
	public static void RateUs ()
	{
		if (APIConsts.ISAMAZONBUILD) {
			Application.OpenURL (APIConsts.AMAZONSTORE_RATE_LINK);
		}
		else{
			Application.OpenURL (APIConsts.ANDROID_RATE_LINK);
		}		
	}

	public static void EnableGameObject(GameObject obj,bool enable)
	{
		obj.SetActive (enable);
	}

	/// <summary>
	/// Key and IV arrive as Base64 and must decode to valid AES sizes (16, 24 or 32 key bytes, 16
	/// IV bytes), else the exception is logged and an empty string returned. With AesManaged's
	/// default CBC and PKCS7 padding, a 5-byte text fills one 16-byte block, giving 24 Base64
	/// characters.
	/// </summary>
	public static string Encrypt (string prm_text_to_encrypt, string prm_key, string prm_iv)
	{
		try {
			string sToEncrypt = prm_text_to_encrypt;
		
			AesManaged tdes = new AesManaged ();
			byte[] key = Convert.FromBase64String (prm_key);
			byte[] IV = Convert.FromBase64String (prm_iv);
		
			ICryptoTransform encrypt = tdes.CreateEncryptor (key, IV);
		
			MemoryStream _encryptionStream = new MemoryStream ();
			CryptoStream _encrptStream = new CryptoStream (_encryptionStream, encrypt, CryptoStreamMode.Write);
		
			byte[] toEncrypt = Encoding.UTF8.GetBytes (sToEncrypt);
		
			_encrptStream.Write (toEncrypt, 0, toEncrypt.Length);
			// Writes the padded last block; without it the final bytes never reach the stream.
			_encrptStream.FlushFinalBlock ();

			byte[] encrypted = _encryptionStream.ToArray ();

			return Convert.ToBase64String (encrypted);
		} catch (Exception e) {
			Debug.Log (e.Message);
		}

		return string.Empty;
	}
	/// <summary>
	/// Only the key and IV used by Encrypt reverse it; bad Base64, a wrong key or broken padding
	/// throws and yields an empty string.
	/// </summary>
	public static string Decrypt (string prm_text_to_decrypt, string prm_key, string prm_iv)
	{
		try {
			string sEncryptedString = prm_text_to_decrypt;
			AesManaged tdes = new AesManaged ();
			byte[] key = Convert.FromBase64String (prm_key);
			byte[] IV = Convert.FromBase64String (prm_iv);

			ICryptoTransform decrypt = tdes.CreateDecryptor (key, IV);
			byte[] fromEncrypt = Convert.FromBase64String (sEncryptedString);

			// Sized to the ciphertext, which padding makes at least as long as the plaintext.
			byte[] fromEncrypt2 = new byte[fromEncrypt.Length];

			MemoryStream _decryptionStream = new MemoryStream (fromEncrypt);


			CryptoStream _decrptStream = new CryptoStream (_decryptionStream, decrypt, CryptoStreamMode.Read);

			int length = 0, read;
			while ((read = _decrptStream.Read (fromEncrypt2, length, fromEncrypt2.Length - length)) > 0)
				length += read;
			return Encoding.UTF8.GetString (fromEncrypt2, 0, length);
		} catch (Exception e) {
			Debug.Log (e.Message);
		}
		return string.Empty;
	}
	/// <summary>
	/// One char per byte: 0x41 stays 'A', while any byte above 0x7F, such as 0xE9, becomes '?'.
	/// </summary>
	public static string EncodingASCIIGetString (byte[] bytes)
	{
		StringBuilder dstString = new StringBuilder (bytes.Length);
		for (int i = 0; i < bytes.Length; i++) {
			dstString.Append ((char)((bytes [i] <= 0x7f) ? bytes [i] : (byte)'?'));
		}
		return dstString.ToString ();
	}
	
	/// <summary>
	/// AesManaged defaults give a 32-byte key (44 Base64 characters) and a 16-byte IV (24
	/// characters).
	/// </summary>
	public static void GenerateKeyIV (out string key, out string IV)
	{
		AesManaged aesManaged = new AesManaged ();
		aesManaged.GenerateKey ();
		aesManaged.GenerateIV ();

		key = System.Convert.ToBase64String (aesManaged.Key);
		IV = System.Convert.ToBase64String (aesManaged.IV);
	}

	public static void LoadLevel(GameConst.SCENE scene)
	{
		try{
			GameHelper.Instance.menuManager.LoadLevel(scene);
		}
		catch(Exception e){
			Debug.Log(e.Message);
		}
	}

	public static void BackToPreviousLevel ()
	{
		try{
			// Keeps the loaded scene from inheriting a stopped or slowed clock.
			Time.timeScale = 1f;
			// Swapping means two calls in a row return to the start; the enum name must match a
			// scene name.
			GameConst.SCENE lastCurrentScene = GameConst.CurrentScene;
			
			GameConst.CurrentScene = GameConst.PreviousScene;
			GameConst.PreviousScene = lastCurrentScene;
			Application.LoadLevel(GameConst.CurrentScene.ToString ());
		}
		catch(Exception e){
			Debug.Log(e.Message);
		}
	}
	
	public static void UpdateHighScoreToServer ()
	{
		try{
			GameHelper.Instance.userManager.UpdateHighScoreInServer();
		}
		catch(Exception e){
			Debug.Log(e.Message);
		}
	}

	public static void ShowFullscreen()
	{
		GameHelper.Instance.AdManager.ShowFullScreen ();
	}

	/// <summary>
	/// Only a prefab without a bin gets one, so later calls keep the first settings; the pool
	/// survives scene loads and culls excess instances.
	/// </summary>
	public static void CreateTrashManRecycleBin( GameObject go, int instancesToPreallocate = 3 )
	{
		TrashManRecycleBin recycle = TrashMan.recycleBinForGameObject(go);
		if(recycle == null){
			var recycleBin = new TrashManRecycleBin();
			recycleBin.prefab = go;
			recycleBin.instancesToPreallocate = instancesToPreallocate;
			recycleBin.persistBetweenScenes = true;
			recycleBin.cullInterval = 60;
			recycleBin.instancesToMaintainInPool = 0;
			recycleBin.cullExcessPrefabs = true;
			
			TrashMan.manageRecycleBin( recycleBin );
		}
	}


	/// <summary>
	/// 3725 splits into 1, 2 and 5, giving "01:02:05"; hours past 99 widen, so 360000 gives
	/// "100:00:00".
	/// </summary>
	public static string ConvertTimeFormat(int time)
	{
		float iHour 	= Mathf.FloorToInt(time / 3600f);

		float iMins 	= Mathf.FloorToInt((time - (iHour * 3600)) / 60f);
		
		float iSecond 	= Mathf.FloorToInt(time - (iHour * 3600) - (iMins * 60));

			
		return string.Format("{0:00}:{1:00}:{2:00}",iHour,iMins,iSecond);
	}

	/// <summary>
	/// The enum name is the key soundManager looks up; effects never loop.
	/// </summary>
	public static void PlaySound(GameConst.GameSound sound)
	{
		GameHelper.Instance.soundManager.PlaySound (sound.ToString(),enmSoundType.SOUND,false);
	}

	public static void PlayMusic(GameConst.GameMusic music,bool isLoop = false)
	{
		GameHelper.Instance.soundManager.PlaySound (music.ToString(),enmSoundType.MUSIC,isLoop);
	}

	/// <summary>
	/// Back to a new run: score 0, level 1, target 50, time limit 60, shield, bomb and bonus
	/// cleared.
	/// </summary>
	public static void ResetData()
	{
		APIConsts.Score = 0;
		APIConsts.gameLevel = 1;
		APIConsts.levelEndScore = 0;
		APIConsts.target = 50;
		APIConsts.TimeLimit = 60;

		APIConsts.isShield = APIConsts.FALSE;
		APIConsts.isBomb = APIConsts.FALSE;
		APIConsts.isBonus = APIConsts.FALSE;
	}


}
