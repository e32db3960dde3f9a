/*
 * Declares the Windows GradientFill call with the vertex and rectangle structures it reads, so
 * managed code can fill a rectangle on a device context with a colour blend.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace BassGuitarHero
{
	/// <summary>
	/// Windows' GradientFill of msimg32.dll, with GDI's layouts of its arguments.
	/// </summary>
	public sealed class Win32Helper
	{
		[StructLayout(LayoutKind.Sequential)]
		public struct TRIVERTEX
		{
			public int x;
			public int y;
			// COLOR16: the 8-bit channel shifted left by 8.
			public ushort Red;
			public ushort Green;
			public ushort Blue;
			public ushort Alpha;

			/// <summary>
			/// Each 8-bit channel goes into the high byte of its 16-bit field, so 255 becomes 65280
			/// and 0 stays 0.
			/// </summary>
			public TRIVERTEX(int x, int y, Color color)
			{
				this.x = x;
				this.y = y;
				Red = (ushort)(color.R << 8);
				Green = (ushort)(color.G << 8);
				Blue = (ushort)(color.B << 8);
				Alpha = (ushort)(color.A << 8);
			}
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct GRADIENT_RECT
		{
			public uint UpperLeft;
			public uint LowerRight;

			/// <summary>
			/// Both values are indexes into the vertex array passed with the rectangle, not
			/// coordinates.
			/// </summary>
			public GRADIENT_RECT(uint upperLeft, uint lowerRight)
			{
				UpperLeft = upperLeft;
				LowerRight = lowerRight;
			}
		}

		[DllImport("msimg32.dll", SetLastError = true)]
		public static extern bool GradientFill(IntPtr hdc, TRIVERTEX[] pVertex, uint dwNumVertex,
			GRADIENT_RECT[] pMesh, uint dwNumMesh, uint dwMode);
	}
}
