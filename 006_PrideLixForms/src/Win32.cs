/*
 * Windows message ids, hit-test codes, system commands and interop structs used when a form draws
 * and sizes its own frame. Every value is fixed by the Windows API, so none may be renumbered.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace PrideLix.Forms
{
	/// <summary>
	/// Window messages, hit-test codes and structures used by <c>CustomTitleForm</c>.
	/// </summary>
	public static class Win32
	{
		public const int WM_WINDOWPOSCHANGING = 0x46;
		public const int WM_NCCALCSIZE = 0x83;
		public const int WM_NCPAINT = 0x85;
		public const int WM_NCLBUTTONDOWN = 0xA1;
		/// <summary>
		/// Same value as NCHitTest.HTCAPTION; both are 2.
		/// </summary>
		public const int HT_CAPTION = 0x2;

		public enum NCHitTest
		{
			HTCLIENT = 1,
			HTCAPTION = 2,
			HTLEFT = 10,
			HTRIGHT = 11,
			HTTOP = 12,
			HTTOPLEFT = 13,
			HTTOPRIGHT = 14,
			HTBOTTOM = 15,
			HTBOTTOMLEFT = 16,
			HTBOTTOMRIGHT = 17
		}

		/// <summary>
		/// WM_SYSCOMMAND commands.
		/// </summary>
		public enum SystemCmd
		{
			CMD_SIZE = 0xF000,
			CMD_MOVE = 0xF010,
			CMD_RESTORE = 0xF120
		}

		/// <summary>
		/// Sequential layout of four ints matches the Windows RECT. Right and Bottom are edges, not
		/// sizes: Rectangle(10, 20, 100, 50) gives Right 110 and Bottom 70.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct RECT
		{
			public int Left;
			public int Top;
			public int Right;
			public int Bottom;

			public RECT(Rectangle rect)
			{
				Left = rect.Left;
				Top = rect.Top;
				Right = rect.Right;
				Bottom = rect.Bottom;
			}

			public Rectangle ToRectangle() => Rectangle.FromLTRB(Left, Top, Right, Bottom);
		}

		/// <summary>
		/// Field order and types must stay as Windows lays them out, because WM_NCCALCSIZE hands
		/// this block over by pointer.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct NCCALCSIZE_PARAMS
		{
			public RECT rgrc0;
			public RECT rgrc1;
			public RECT rgrc2;
			public IntPtr lppos;
		}
	}
}
