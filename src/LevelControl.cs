using System;
using System.Drawing;
using System.Windows.Forms;

namespace RoadrunnerIFApp
{
    /// <summary>
    /// One device in ConnectionsDlg: its name, its link level (0 to 255) as a bar, and its battery
    /// level (0 to 15) as a bar. A battery level of -1 shows that there is no reading. Setting any
    /// of them redraws the control.
    /// </summary>
    public class LevelControl : UserControl
    {
        private System.String nameProp;
        private System.Int32 levelProp;
        private System.Int32 battLevelProp = -1;

        public LevelControl()
        {
            DoubleBuffered = true;
            Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            ForeColor = Color.White;
        }

        public System.String name
        {
            get { return nameProp; }
            set { nameProp = value; Invalidate(); }
        }

        public System.Int32 level
        {
            get { return levelProp; }
            set { levelProp = value; Invalidate(); }
        }

        public System.Int32 battLevel
        {
            get { return battLevelProp; }
            set { battLevelProp = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            using (Brush textBrush = new SolidBrush(ForeColor))
            {
                g.DrawString(nameProp ?? "", Font, textBrush, 0, 6);

                g.DrawRectangle(Pens.White, 90, 5, 160, 16);
                g.FillRectangle(Brushes.LimeGreen, 91, 6, 159 * Math.Max(0, Math.Min(levelProp, 255)) / 255, 15);
                g.DrawString(levelProp.ToString(), Font, textBrush, 255, 6);

                if (battLevelProp < 0)
                {
                    g.DrawString("No battery reading", Font, textBrush, 290, 6);
                    return;
                }
                g.DrawRectangle(Pens.White, 290, 5, 75, 16);
                g.FillRectangle(Brushes.Gold, 291, 6, 74 * Math.Min(battLevelProp, 15) / 15, 15);
                g.DrawString(battLevelProp.ToString(), Font, textBrush, 370, 6);
            }
        }
    }
}
