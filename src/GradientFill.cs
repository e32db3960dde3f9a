/*
 * Paints a rectangle with a two-colour gradient by handing its corner vertices and one gradient
 * rectangle to the Win32Helper GradientFill call on the Graphics device context.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.Runtime.InteropServices;


namespace BassGuitarHero
{
  /// <summary>
  /// Gradient Fill tool
  /// </summary>
	public sealed class GradientFill
	{
    public enum FillDirection: int
    {
      LeftToRight = 0,
      TopToBottom = 1
    }
		public static bool Fill(Graphics gr,Rectangle rc,Color startColor,Color endColor,FillDirection fillDir)
		{
			Win32Helper.TRIVERTEX[] tva=new Win32Helper.TRIVERTEX[2];
			tva[0]=new Win32Helper.TRIVERTEX(rc.X,rc.Y,startColor);
			tva[1]=new Win32Helper.TRIVERTEX(rc.Right,rc.Bottom,endColor);
			// Indices 0 and 1 pick the start and end vertices that bound the filled rectangle.
			Win32Helper.GRADIENT_RECT[] gra=new Win32Helper.GRADIENT_RECT[]{new Win32Helper.GRADIENT_RECT(0,1)};

			IntPtr hdc=gr.GetHdc();
			bool b=Win32Helper.GradientFill(hdc,tva,(uint)tva.Length,gra,(uint)gra.Length,(uint)fillDir);
			Debug.Assert(b,String.Format("GradientFill failed: {0}",Marshal.GetLastWin32Error()));
			// The device context must be released before the Graphics object draws again.
			gr.ReleaseHdc(hdc);

			return b;
		}
	}
}
