/*
 * Advances a player position one frame at a time over a grid of character rows. newPosition
 * applies turning, walking, jumping and boost from the key flags. contact then undoes steps that
 * run into '2' cells or that leave the player with no '1' cell beside it. zone, the jump phase i
 * and the boost counter j persist in the instance between calls, so one instance has to follow one
 * player frame after frame.
 */
using System;

namespace MP
{
	public struct TZone
	{
		public char u;
		public char d;
		public char r;
		public char l;
	}

	public class TMP
	{
		internal double j = 1.0;
		internal TZone zone;
		internal double i = 0.5;
		public double cboost = 1.0;
		public TMP()
		{
		}
		
		public void newPosition(ref perso.TPos pos, ref gameplay.TTouches Touches, string[] vecteur, int tailleX, int tailleZ)
		{
			double limiteX = tailleX - 1.0;
			double limiteZ = tailleZ - 1.0;
			vecteur = (string[])(vecteur.Clone());
			// The zone is only refreshed while the player is inside the map with half a cell of
			// margin at the near edges and a whole cell at the far ones, where getZone samples
			// half a cell ahead; outside it, or once below ground, the last zone stays and the
			// player keeps sinking 0.2 per frame.
			if(pos.x > 0.5F && pos.x < limiteX && pos.z > 0.5F && pos.z < limiteZ && pos.y >= 0.0F){
				getZone(pos, vecteur);
			}
			else {
				pos.y = pos.y - 0.2D;
			}
			
			// Position before the move, kept so that contact can undo the step on each axis
			// separately.
			double xstock = pos.x;
			double zstock = pos.z;
			if(Touches.Dr == true){
				pos.angle = pos.angle - 0.05D;
				if(pos.angle < 0.0F){
					pos.angle = 6.233185307179586D;
				}
			}
			if(Touches.Ga == true){
				pos.angle = pos.angle + 0.05D;
				if(pos.angle >= 6.283185307179586D){
					pos.angle = 0.05D;
				}
			}
			if(Touches.Ha == true){
				if(!(pos.saut)){
					pos.x = pos.x - (0.2D * Math.Cos(pos.angle)) * cboost;
					pos.z = pos.z - (0.2D * Math.Sin(pos.angle)) * cboost;
				}
				else {
					pos.x = pos.x - (0.3D * Math.Cos(pos.angle));
					pos.z = pos.z - (0.3D * Math.Sin(pos.angle));
				}
			}
			
			if(Touches.saut == true || pos.saut == true){
				if(pos.y >= 0.0F){
					jump(ref pos);
				}
			}
			contact(ref pos, xstock, zstock, zone);
			if(Touches.R == true){
				reset(ref pos);
			}
			
			if(!(Touches.boost) && !(pos.boost)){
				j = 1.0D;
				cboost = 1.0D;
			}
			else {
				boost();
			}
		}
		
		public void getZone(perso.TPos pos, params string[] vecteur)
		{
			// Box rayon = 0.2
			vecteur = (string[])(vecteur.Clone());
			// Rows are indexed by z and characters by Round(1 + x) − 1. Each side is checked at
			// two points 0.2 apart, half a cell out, and '2' wins over '1'. Math.Round rounds
			// halves to even: at x = 3, z = 5 the u row is Round(5.5) = 6, the d row is Round(4.5)
			// = 4, and both points fall in column 3.
			if(vecteur[(int)Math.Round(pos.z + 0.5D)][(int)Math.Round(1.0D + pos.x + 0.2D) - 1] == '2' || vecteur[(int)Math.Round(pos.z + 0.5D)][(int)Math.Round(1.0D + pos.x - 0.2D) - 1] == '2'){
				zone.u = '2';
			}
			else if(vecteur[(int)Math.Round(pos.z + 0.5D)][(int)Math.Round(1.0D + pos.x + 0.2D) - 1] == '1' || vecteur[(int)Math.Round(pos.z + 0.5D)][(int)Math.Round(1.0D + pos.x - 0.2D) - 1] == '1'){
				zone.u = '1';
			}
			else {
				zone.u = '0';
			}
			if(vecteur[(int)Math.Round(pos.z - 0.5D)][(int)Math.Round(1.0D + pos.x + 0.2D) - 1] == '2' || vecteur[(int)Math.Round(pos.z - 0.5D)][(int)Math.Round(1.0D + pos.x - 0.2D) - 1] == '2'){
				zone.d = '2';
			}
			else if(vecteur[(int)Math.Round(pos.z - 0.5D)][(int)Math.Round(1.0D + pos.x + 0.2D) - 1] == '1' || vecteur[(int)Math.Round(pos.z - 0.5D)][(int)Math.Round(1.0D + pos.x - 0.2D) - 1] == '1'){
				zone.d = '1';
			}
			else {
				zone.d = '0';
			}
			if(vecteur[(int)Math.Round(pos.z - 0.2D)][(int)Math.Round(1.0D + pos.x + 0.5D) - 1] == '2' || vecteur[(int)Math.Round(pos.z + 0.2D)][(int)Math.Round(1.0D + pos.x + 0.5D) - 1] == '2'){
				zone.r = '2';
			}
			else if(vecteur[(int)Math.Round(pos.z - 0.2D)][(int)Math.Round(1.0D + pos.x + 0.5D) - 1] == '1' || vecteur[(int)Math.Round(pos.z + 0.2D)][(int)Math.Round(1.0D + pos.x + 0.5D) - 1] == '1'){
				zone.r = '1';
			}
			else {
				zone.r = '0';
			}
			if(vecteur[(int)Math.Round(pos.z - 0.2D)][(int)Math.Round(1.0D + pos.x - 0.5D) - 1] == '2' || vecteur[(int)Math.Round(pos.z + 0.2D)][(int)Math.Round(1.0D + pos.x - 0.5D) - 1] == '2'){
				zone.l = '2';
			}
			else if(vecteur[(int)Math.Round(pos.z - 0.2D)][(int)Math.Round(1.0D + pos.x - 0.5D) - 1] == '1' || vecteur[(int)Math.Round(pos.z + 0.2D)][(int)Math.Round(1.0D + pos.x - 0.5D) - 1] == '1'){
				zone.l = '1';
			}
			else {
				zone.l = '0';
			}
		}
		
		public void contact(ref perso.TPos pos, double stockx, double stockz, TZone surface)
		{
			// A '2' side cancels only the part of a step on the axis heading into it. Since x −=
			// cos and z −= sin, angle > π raises z toward u and angle < π lowers it toward d.
			// Angles between π/2 and 3π/2 raise x toward r, and the rest lower x toward l.
			if(surface.u == '2' && pos.angle > Math.PI){
				pos.z = stockz;
			}
			if(surface.d == '2' && pos.angle < Math.PI){
				pos.z = stockz;
			}
			if(surface.r == '2' && pos.angle > 1.5707963267948966D && pos.angle < 4.71238898038469D){
				pos.x = stockx;
			}
			if(surface.l == '2'){
				if(pos.angle < 1.5707963267948966D || pos.angle > 4.71238898038469D){
					pos.x = stockx;
				}
			}
			// With no '1' on any side and no jump in progress, the whole step is undone and the
			// player sinks, so '1' cells are what give footing.
			if(surface.l != '1' && surface.r != '1' && surface.u != '1' && surface.d != '1' && !(pos.saut)){
				pos.x = stockx;
				pos.z = stockz;
				pos.y = pos.y - 0.2D;
			}
		}
		
		public void reset(ref perso.TPos pos)
		{
			pos.x = 2.0D;
			pos.y = 0.0D;
			pos.z = 21.0D;
			pos.angle = 1.57D;
		}
		
		public void jump(ref perso.TPos pos)
		{
			pos.saut = true;
			// Height is sin(0.1·i) with a peak of 1. From i = 0.5 in steps of 1.5, i = 32 is the
			// first value past 0.1·i = π, so y stays above 0 for 21 calls and the jump lands on
			// the 22nd.
			pos.y = 1.0D * Math.Sin(0.1D * i);
			i = i + 1.5D;
			if(pos.y <= 0.0F){
				pos.saut = false;
				pos.y = 0.0D;
				i = 0.5D;
			}
		}
		
		public void boost()
		{
			// Rises toward 2 but never reaches it: 1.0 on the first boosted call, and about 1.5 on
			// the 51st, when j has reached 2.
			cboost = 2.0D -  1.0D / j;
			j = j + 0.02D;
		}
	}
}
