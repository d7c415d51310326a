/*
 * Pairs a position with a scale factor as plain data, with no behaviour of its own.
 */
namespace Decor
{
	public struct TSpheres
	{
		public perso.TPos pos;
		public double scale;
	}
}
