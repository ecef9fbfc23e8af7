using System;
using System.Runtime.InteropServices;

namespace ELTADOR.Interop {
	/// <summary>
	/// Sequential layout fixes field order for marshaling; keep x before y.
	/// </summary>
	[Serializable, StructLayout(LayoutKind.Sequential)]
	public struct LLPoint {
		public int x;
		public int y;

		public LLPoint(int x_, int y_) {
			x = x_;
			y = y_;
		}
	}

}
