/*
 * main.Units ensures Delphi's System unit is initialized before its own empty Init. TGame's
 * constructor drives the program. It opens the window and its device and loads the sounds. It then
 * runs the start menu frame by frame, builds the level, sky, player, guards, decor, keyboard and
 * motion objects, and loops once per frame. The rows and size that the map reads feed the guards,
 * the decor and the motion code, so the map is set up before them.
 */
namespace main.Units
{
	public sealed class main
	{
		static main()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			Init();
		}

		public static void Init()
		{
		}
	}
}

namespace main
{
	using System.Windows.Forms;

	/// <summary>
	/// The whole game runs inside the constructor: the menu until Enter launches the level, then
	/// the game loop until the window is closed or the guards have taken all the player's life.
	/// </summary>
	[Borland.Delphi.TUnitName("main")]
	public class TGame
	{
		public TGame()
		{
			// The device that Initialize makes (FDevice) goes to the menu, to every loader and to
			// Render below.
			D3D.TMG window = new D3D.TMG();
			window.Show();
			window.Initialize();
			Sound.TSound sound = new Sound.TSound();
			sound.LoadAll();
			sound.MusicMenu.Play();
			menu.TMenu startMenu = new menu.TMenu();
			startMenu.Initialize(window.FDevice);
			// Each pass draws one menu frame, and the loop ends when the menu sets launch or the
			// window is closed.
			while (window.Created && !startMenu.launch)
				startMenu.main(window.FDevice);
			// Closing the window during the menu returns before any level or model file is loaded.
			if (!window.Created)
				return;

			sound.MusicMenu.Stop();
			sound.MusicGame.Play();
			map.TMap level = new map.TMap();
			level.initialize("level1.txt");
			// Triangle sets Number_triangle and the device calls fill the vertex buffer that
			// Render draws, in the same order LevelTest uses.
			level.Triangle();
			level.OnCreateDevice(window.FDevice, null);
			level.OnResetDevice(window.FDevice, null);
			skybox.TSkybox sky = new skybox.TSkybox();
			sky.OnCreateDevice(window.FDevice, null);
			sky.OnResetDevice(window.FDevice, null);
			perso.TPerso player = new perso.TPerso();
			player.initialize(window.FDevice, "perso.x");
			AI.TAI guards = new AI.TAI();
			// Guards take the rows and size that level.initialize has just read.
			guards.initialize(level.Vecteur, level.tailleX, level.tailleZ, window.FDevice);
			Decor.TDecor decor = new Decor.TDecor();
			decor.initialize(level.tailleX, level.tailleZ, window.FDevice);
			gameplay.TGameP input = new gameplay.TGameP();
			input.keyboard = new Microsoft.DirectX.DirectInput.Device(Microsoft.DirectX.DirectInput.SystemGuid.Keyboard);
			// The background flag lets the keyboard be read even while the window lacks the focus.
			input.keyboard.SetCooperativeLevel(window, Microsoft.DirectX.DirectInput.CooperativeLevelFlags.NonExclusive | Microsoft.DirectX.DirectInput.CooperativeLevelFlags.Background);
			input.keyboard.Acquire();
			MP.TMP motion = new MP.TMP();
			motion.reset(ref player.pos);

			// Guards lower life through the ref argument. In GuardsTest each guard in contact
			// takes one per frame, so 100 lasts 100 frames of one guard's contact.
			int life = 100;
			while (window.Created && life > 0)
			{
				// Keys are read first so that motion, sound and the render all see this frame's
				// keys and the player's new position.
				input.GetEnter(ref player.pos, ref input.Touches);
				motion.newPosition(ref player.pos, ref input.Touches, level.Vecteur, level.tailleX, level.tailleZ);
				guards.ia(player.pos, ref life);
				decor.ia(level.tailleX, level.tailleZ);
				sound.PlayAllSound(ref player.pos, ref input.Touches);
				window.Render(player.pos, player, guards, decor, level.FVertexBuffer, sky.FVertexBuffer, level.Number_triangle, level.Ftexture, sky.Ftexture);
				// Pumps window messages, so closing the window clears Created and ends the loop.
				Application.DoEvents();
			}
		}
	}
}
