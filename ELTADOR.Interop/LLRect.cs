using System;

namespace ELTADOR.Interop
{
	//---------------------------------------------------------------------------
	//
	/// <summary>
	/// Rectangle defined by two corner points, encapsulated in C# for use
	/// across the interop boundary.
	/// </summary>
	//---------------------------------------------------------------------------
	//
	[ Serializable ]
	public struct LLRect
	{ 
		public LLPoint ptA; 
		public LLPoint ptB;
     
		/// <summary>
		/// The corners are stored exactly as given, with no normalization; Expand is the only
		/// method that reorders them.
		/// </summary>
		public LLRect( int ax, int ay, int bx, int by ) 
		{ 
			ptA.x = ax; 
			ptA.y = ay; 
			ptB.x = bx; 
			ptB.y = by;
		}

		//---------------------------------------------------------------------------
		// LLRect::expand
		//---------------------------------------------------------------------------
		public void Expand(int dx, int dy) 
		{
			// Sorting the corners first means subtracting from ptA and adding to ptB always moves
			// the edges outward. For example, (10,10,0,0) expanded by 1 gives (-1,-1,11,11).
			// Negative amounts shrink the rectangle and can cross the edges over again.
			Normalize();
			ptA.x -= dx;
			ptA.y -= dy;
			ptB.x += dx;
			ptB.y += dy;
		}

		//---------------------------------------------------------------------------
		//
		// LLRect::normalize
		//
		// Purpose:
		//		Ensure that the "top left" and "bottom right" actually are to some
		//		other arbitrary natural rules. At the moment, those rules are that
		//		the topmost value is ptA.y, bottommost value is ptB.y, left most is
		//		ptA.x, rightmost is ptB.x.
		//
		//---------------------------------------------------------------------------
		//
		private void Normalize() 
		{
			// X axis
			//
			if (ptB.x < ptA.x)
			{
				int tmp = ptA.x;
				ptA.x = ptB.x;
				ptB.x = tmp;
			}
     
			// Y axis
			//
			if (ptB.y < ptA.y)
			{
				int tmp = ptA.y;
				ptA.y = ptB.y;
				ptB.y = tmp;
			}
		}

		//---------------------------------------------------------------------------
		//
		// LLRect::Inflate
		//
		// Purpose:
		//		Remember, an "Inflate" aims to be the rect equivalent of "Scale."  It
		//		does NOT work the same as the Windows/MacOS inflateRect.  Those
		//		operate by setting the receiving rect to have a height or width -- BUT
		//		what they do is right/left or top/bottom.  With all this esoteric
		//		crap, it's not so easy to implement an inflateRect that doesn't just
		//		expand to the right and bottom.
		//
		//		What we're trying to do here is be able to specify a scaling factor
		//		and have it keep the rectangle in the same space.
		//
		// Pseudo-code:
		//		Determine the original width and height of the rect.  Multipy those
		//		by the given xScale and yScale parameters.  That will provide you
		//		with the new height and width.  Use the private SetWidth and
		//		SetHeight for both width and height.  (Call each twice, once for
		//		each side.)
		//
		//---------------------------------------------------------------------------
		//
		public void Inflate( 
		double xScale, 
		double yScale ) 
		{
			// The new size comes from the current absolute width and height, so it is never
			// negative for non-negative scales. Math.Round uses banker's rounding by default, so
			// 12.5 becomes 12.
			double newWidthDouble = xScale * Width();
			double newHeightDouble = yScale * Height();

			// ptA stays fixed and ptB moves, so the rectangle does not stay centred. For example,
			// (0,0,10,20) inflated by 2 and 0.5 becomes (0,0,20,10). The Right and Bottom calls
			// that follow then leave the rectangle unchanged: either the early return matches, or
			// they write back ptA's current value.
			SetWidth((int)Math.Round(newWidthDouble), LLRectSide.rs_Left);
			SetHeight((int)Math.Round(newHeightDouble), LLRectSide.rs_Top);
			SetWidth((int)Math.Round(newWidthDouble), LLRectSide.rs_Right);
			SetHeight((int)Math.Round(newHeightDouble), LLRectSide.rs_Bottom);
		}

		//---------------------------------------------------------------------------
		//
		// LLRect::SetWidth/SetHeight
		//
		// Purpose:
		//		Set one component and modify the opposite in tandem in order to keep
		//		ptA and ptB right.  Direction is either -1 or 1; both will translate
		//		directly in terms of scaling if we multiply our new desired
		//		Width/Height times the appropriate value.
		//
		//		"dirH/V" are horizontal/vertical "direction".
		//		"whatSide" is rs_Top and so forth.
		//
		//---------------------------------------------------------------------------
		//
		private void SetWidth(
		int newWidth,
		LLRectSide whatSide )
		{
			//
			//	Bail if we don't have to do anything.
			//
			if ( ( ptB.x - ptA.x ) == newWidth )
				return;
     
			//
			//	See what horizontal direction we're dealing with.
			//
			int dirH = DirX();
			// Only rs_Left and rs_Right apply to width; any other side leaves the rectangle
			// unchanged.
			switch ( whatSide ) 
			{
				case LLRectSide.rs_Left:
					//
					//	This is the stable side, so we want to affect right.
					//
					ptB.x = ptA.x + newWidth * dirH;
					break;
				case LLRectSide.rs_Right:
					//
					//	This is the unstable side, so affect left.
					//
					ptA.x = ptB.x - newWidth * dirH;
					break;
				default:
					break;
			}
		}
		 
		private void SetHeight( 
		int newHeight,
		LLRectSide whatSide )
		{
			//
			//	Bail if we don't have to do anything.
			//
			if ( ( ptB.y - ptA.y ) == newHeight )
				return;
			//
			//	See what vertical direction we're dealing with.
			//
			int dirV = DirY();
			// Only rs_Top and rs_Bottom apply to height; any other side leaves the rectangle
			// unchanged.
			switch ( whatSide ) 
			{
				case LLRectSide.rs_Top:
					//
					//	This is the stable side, so we want to affect bottom.
					//
					ptB.y = ptA.y + newHeight * dirV;
					break;
				case LLRectSide.rs_Bottom:
					//
					//	This is the unstable side, so affect top.
					//
					ptA.y = ptB.y - newHeight * dirV;
					break;
				default:
					break;
			}
		}
  
  
		/// <summary>
		/// Calculates the horizontal direction between the two points.
		/// </summary>
		/// <returns>1 (right/greater) or -1 (left/less) as the direction is calculated.</returns>
		private int DirX()
		{
			// A zero width counts as +1, so sizing a flat rectangle grows it toward larger x.
			int result = 1;
			if ( ptB.x < ptA.x )
				result = -1;
			return result;
		}
  
		/// <summary>
		/// Calculates the vertical direction between the two points.
		/// </summary>
		/// <returns>1 (down) or -1 (up) as the direction is calculated.</returns>
		private int DirY()
		{
			// A zero height counts as +1, so sizing a flat rectangle grows it toward larger y.
			int result = 1;
			if ( ptB.y < ptA.y )
				result = -1;
			return result;
		}
  
		/// <summary>
		/// What is the Width of the rectangle?
		/// </summary>
		/// <returns>Pixel-based Width calculated from current coordinates.</returns>
		public int Width()
		{
			// Abs makes this correct whichever order the corners are in.
			return Math.Abs( ptB.x - ptA.x );
		}
		/// <summary>
		/// What is the Height of the rectangle?
		/// </summary>
		/// <returns>Pixel-based Height calculated from current coordinates.</returns>
		public int Height()
		{
			return Math.Abs( ptB.y - ptA.y );
		}
	}
}
