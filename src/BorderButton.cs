/*
 * Draws a solid border of settable width and colour over a standard Windows Forms button, and the
 * setters repaint only when the value changes.
 */
using System.Windows.Forms;
using System.Drawing;

internal sealed class BorderButton: Button
{
	private int _borderWidth; 
	private Color _borderColor; 

	public BorderButton()
	{
		_borderWidth = 0; 
		_borderColor = Color.Transparent;
	}

	public int GetBorderWidth()
	{ 
		return _borderWidth; 
	}

	public void SetBorderWidth(int value) 
	{ 
		// Negative widths are ignored, so the current width stays as it is.
		if ( value >= 0 && value != _borderWidth)
		{
			_borderWidth = value; Invalidate(); 
		}
	}

	public Color GetBorderColor() 
	{ 
		return _borderColor; 
	}

	public void SetBorderColor(Color value) 
	{
		if ( value != _borderColor ) 
		{ 
			_borderColor = value; Invalidate(); 
		} 
	}

	protected override void OnPaint(PaintEventArgs e) 
	{ 
		base.OnPaint(e); 
		
		// Drawn after base painting so the border overlays the button, and all four sides share
		// one colour and width.
		ControlPaint.DrawBorder(e.Graphics, ClientRectangle, _borderColor, _borderWidth, ButtonBorderStyle.Solid,  
			_borderColor, _borderWidth, ButtonBorderStyle.Solid, _borderColor, _borderWidth, 
			ButtonBorderStyle.Solid, _borderColor, _borderWidth, ButtonBorderStyle.Solid); 
	} 
}
