/*
 * Draws a two-pixel etched separator: a gray line on the top row and a white one on the row below,
 * each spanning the full width. Its Width property fixes the height at 2 whenever the width is
 * set.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace ELTADOR.Controls.Wizard
{
    public class EtchedLine : System.Windows.Forms.Control
    {
        public EtchedLine()
        {
        }
        

        protected override void OnPaint (PaintEventArgs pe)	
        {
            Graphics g = pe.Graphics;
            
            
            // The gray pen is created here and disposed. Pens.White is a shared stock pen and is
            // not disposed.
            using( Pen p = new Pen(Color.FromArgb(128,128,128)))
            {
                g.DrawLine(p,new Point(0,0),new Point(Width,0));
            }
            g.DrawLine(Pens.White, new Point(0,1), new Point(Width, 1));
            
            base.OnPaint (pe);
        }
        
        protected override Size DefaultSize 
        {
            get {return new Size(75,2);}
        }
        
        [Description("Gets/Sets the width of the line")]
        [Browsable(true)]
        [Category("Layout")]
        public int Width 
        {
            get
            {
                return this.Size.Width;
            }
            // Assigning Width also forces the height back to 2, whatever it was.
            set
            {
                this.Size = new Size(value,2);
            }
        }

        private void InitializeComponent () 
        {
            this.SuspendLayout();
            // 
            // EtchedLine
            // 
            this.ResumeLayout(false);

        }
    }
}
