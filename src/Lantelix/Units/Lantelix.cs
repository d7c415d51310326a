/*
 * Program entry point: before Main runs, the static constructor forces the runtime support unit
 * and the game units to initialize in a fixed order, and then Main constructs the game object.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using D3D.Units;
using Decor.Units;
using main.Units;
using gameplay.Units;
using map.Units;
using menu.Units;
using MP.Units;
using perso.Units;
using skybox.Units;
using Sound.Units;
using WinForm1.Units;
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace Lantelix.Units
{
	sealed public class Lantelix
	{
		/// <summary>
		/// RunClassConstructor runs a type's static initializer at most once, so this list sets the
		/// order: System first, then the form and Direct3D units, then the rest, and each later
		/// unit starts after the earlier ones are initialized.
		/// </summary>
		static Lantelix() { RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle); RuntimeHelpers.RunClassConstructor(typeof(WinForm1.Units.WinForm1).TypeHandle); RuntimeHelpers.RunClassConstructor(typeof(D3D.Units.D3D).TypeHandle); RuntimeHelpers.RunClassConstructor(typeof(main.Units.main).TypeHandle); RuntimeHelpers.RunClassConstructor(typeof(perso.Units.perso).TypeHandle); RuntimeHelpers.RunClassConstructor(typeof(gameplay.Units.gameplay).TypeHandle); RuntimeHelpers.RunClassConstructor(typeof(map.Units.map).TypeHandle); RuntimeHelpers.RunClassConstructor(typeof(MP.Units.MP).TypeHandle); RuntimeHelpers.RunClassConstructor(typeof(skybox.Units.skybox).TypeHandle); RuntimeHelpers.RunClassConstructor(typeof(AI.Units.AI).TypeHandle); RuntimeHelpers.RunClassConstructor(typeof(menu.Units.menu).TypeHandle); RuntimeHelpers.RunClassConstructor(typeof(Sound.Units.Sound).TypeHandle); RuntimeHelpers.RunClassConstructor(typeof(Decor.Units.Decor).TypeHandle); }
		/// <summary>
		/// Puts the main thread in a single-threaded apartment, as Windows Forms expects.
		/// </summary>
		[STAThread]
		public static void Main()
		{
			// The instance is not stored, so Main returns as soon as its constructor returns.
			new main.TGame();
		}
	}
}
