/*
 * Plays game music and sound effects through DirectSound and the DirectX audio player. The
 * constructor creates the device with this form as the owner of its cooperative level. LoadAll
 * then loads two music tracks and appends four effect buffers in order, so effect indices 0 to 2
 * serve falls and index 3 serves landing. PlayAllSound runs per frame on the player's height and
 * uses Fallbool and JumpBool so that each effect plays once per event.
 */
using System;
using Microsoft.DirectX.DirectSound;

namespace Sound
{
	public class TSound : System.Windows.Forms.Form
	{
		public Microsoft.DirectX.AudioVideoPlayback.Audio MusicMenu;
		///Audio Musique
		public Microsoft.DirectX.AudioVideoPlayback.Audio MusicGame;
		///variable de gestion du son
		public bool Fallbool;
		public bool JumpBool;
		public Device FDevice;
		///Tableau de sons
		public SecondaryBuffer[] FSecondaryBuffer;
		///Compteur de sons
		public int FNumberSound;
		///Description de sons
		public BufferDescription FBufferDescription;
		///nom de fichier
		public string FSound;
		private Random FRandom;
		public TSound()
		{
			FNumberSound = 0;
			FRandom = new Random();
			CreateDevice();
			SetCooperativeLevel();
		}
		
		///jouer
		public void PlayNormal(int ID)
		{
			FSecondaryBuffer[ID].Play(0, BufferPlayFlags.Default);
		}
		
		///jouer en boucle
		public void PlayLoop(int ID)
		{
			FSecondaryBuffer[ID].Play(0, BufferPlayFlags.Looping);
		}
		
		///arreter
		public void Stop(int ID)
		{
			if(FSecondaryBuffer != null){
				FSecondaryBuffer[ID].Stop();
			}
		}
		
		///contrôler le volume
		public void Volume(int FVolume, int ID)
		{
			if(FSecondaryBuffer != null){
				FSecondaryBuffer[ID].Volume = FVolume;
			}
		}
		
		///contrôler la balance
		public void Balance(int FBalance, int ID)
		{
			if(FSecondaryBuffer != null){
				FSecondaryBuffer[ID].Pan = FBalance;
			}
		}
		
		///arrêter tous les sons
		public void StopAll()
		{
			for(int ID = 0; ID < FNumberSound; ID++){
				FSecondaryBuffer[ID].Stop();
			}
		}
		
		public void PlayAllSound(ref perso.TPos pos, ref gameplay.TTouches touches)
		{
			Reinit(ref touches);
			if(pos.y < 0.0F && Fallbool == true){
				Fallbool = false;
				// Next(3) + 1 gives 1 to 3, mapped to buffers 0 to 2. Fallbool stays false until
				// Reinit rearms it when R is pressed.
				switch(FRandom.Next(3) + 1){
					case 1 : 
						PlayNormal(0);
						break;
					
					case 2 : 
						PlayNormal(1);
						break;
					
					case 3 : 
						PlayNormal(2);
						break;
					
				}
			}
			if(pos.y > 0.0F){
				JumpBool = true;
			}
			
			// y has to come back to exactly 0, which both jump and reset in MP set. Any earlier
			// frame with y above 0 arms JumpBool.
			if(pos.y == 0.0F && JumpBool == true){
				PlayNormal(3);
				JumpBool = false;
			}
			
		}
		
		public void Reinit(ref gameplay.TTouches touches)
		{
			if(touches.R == true){
				///Remet les sons à la bonne valeur pour pouvoir rejouer
				Fallbool = true;
				Stop(0);
				Stop(1);
				Stop(2);
			}
		}
		
		public void LoadAll()
		{
			Fallbool = true;
			JumpBool = false;
			MusicMenu = new Microsoft.DirectX.AudioVideoPlayback.Audio("musics/TheCranberriesZombie.mp3");
			MusicGame = new Microsoft.DirectX.AudioVideoPlayback.Audio("musics/TheYoungsters.mp3");
			AddSound("musics/cri.wav");
			AddSound("musics/haaa.wav");
			AddSound("musics/Ohno.wav");
			AddSound("musics/jump.wav");
		}
		
		///ajout des sons
		internal void AddSound(string FSound)
		{
			CreateBufferDescription();
			CreateSound(FSound);
		}
		
		internal void CreateDevice()
		{
			FDevice = new Device();
		}
		
		internal void SetCooperativeLevel()
		{
			FDevice.SetCooperativeLevel(this, CooperativeLevel.Priority);
		}
		
		internal void CreateBufferDescription()
		{
			// Each effect gets its own description. The pan and volume controls let Balance and
			// Volume change the buffer, in DirectSound units: volume runs from −10000 to 0 in
			// hundredths of a decibel, and pan runs from −10000 to 10000.
			FBufferDescription = new BufferDescription();
			FBufferDescription.ControlPan = true;
			FBufferDescription.ControlVolume = true;
			FBufferDescription.ControlFrequency = true;
			FBufferDescription.ControlEffects = true;
		}
		
		internal void CreateSound(string FSound)
		{
			// Grows the array by one. The old buffers are copied in order and the new one goes at
			// the last index, so IDs follow the order of the AddSound calls.
			FNumberSound = FNumberSound + 1;
			SecondaryBuffer[] temp = FSecondaryBuffer;
			int count = FNumberSound;
			int len = (count > 0 ? count : 0);
			FSecondaryBuffer = new SecondaryBuffer[len];
			SecondaryBuffer[] dest = FSecondaryBuffer;
			if(count > 0 && temp != null){
				int copied = temp.Length;
				if(copied > count){
					copied = count;
				}
				if(copied > 0){
					System.Array.Copy(temp, dest, copied);
				}
			}
			FSecondaryBuffer[FNumberSound - 1] = new SecondaryBuffer(FSound, FBufferDescription, FDevice);
		}
		
	}
}
