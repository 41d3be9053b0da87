/*
 * Draws a ruler onto a Graphics surface: a main line between two points, with ticks every 19
 * pixels and numbered long ticks at each unit. LinerBuilding stores the points and picks a
 * direction, then calls UpdateLastPoint, which stretches the end point to a whole number of
 * divisions. Only after that does it draw the line and walk it pixel by pixel to place the ticks
 * and labels.
 */
using System.Drawing;

namespace Brarenix.Musketeer.Client
{
    internal class LinerDraw
    {
        Graphics m_Graph;
        readonly Pen m_Pen;
        readonly Font m_Font;
        readonly Brush m_Brush;

        private enum Direction
        {
            Horizontal,
            Vertical
        }

        private Direction m_defDirection = Direction.Horizontal;

        Point m_firstP;
        Point m_lastP;

        /// <summary>
        /// Divisions per numbered unit: 5 in inch mode, otherwise 2. A unit therefore spans 95 or
        /// 38 pixels.
        /// </summary>
        readonly int m_countDivisionInUnit;
        double m_linerNumbers;

        const int m_divisionInPixels = 19;
        const int m_shortSegmentInPixels = 5;
        const int m_longSegmentInPixels = 10;
        const int m_shiftTextInPixels = 15;


        public LinerDraw(Graphics aGraph, Pen aPen, Font aFont , Brush aBrush, bool aInchStatus)
        {
            m_Graph = aGraph;
            m_Pen = aPen;
            m_Font = aFont ?? new Font("Microsoft Sans Serif", 9);
            m_Brush = aBrush;

            m_countDivisionInUnit = aInchStatus ? 5 : 2;
        }

        public void LinerBuilding( Graphics aGraph, Point aFirstP, Point aLastP)
        {
            m_firstP = aFirstP;
            m_lastP = aLastP;
            m_Graph = aGraph;

            // Only equal X values give a vertical ruler. Any other pair, even a diagonal one, is
            // drawn horizontally along X at the first point's Y.
            if (m_firstP.X == m_lastP.X)
            {
                m_defDirection = Direction.Vertical;
            }
            else
            {
                m_defDirection = Direction.Horizontal;
            }

            // This must run before DrawLine so that the drawn line reaches the last tick.
            UpdateLastPoint();
            
            m_Graph.DrawLine(m_Pen, m_firstP.X, m_firstP.Y, m_lastP.X, m_lastP.Y);

            int firstSide;
            int secondSide;

            if (m_defDirection == Direction.Horizontal)
            {
                firstSide = m_firstP.X;
                secondSide = m_lastP.X;
            }
            else
            {
                firstSide = m_firstP.Y;
                secondSide = m_lastP.Y;
            }

            // The end is exclusive, but the extra pixel added by UpdateLastPoint means the final
            // multiple of 19 still gets a tick. If the last point lies before the first, nothing
            // is ticked.
            for (int i = firstSide; i < secondSide; i++)
            {
                int currentPosition = i - firstSide;
                if (currentPosition % m_divisionInPixels == 0) 
                {
                    // In inch mode a position of 190 gives a long tick with the label 2.0, and 19
                    // gives a short one. Ticks go above a horizontal ruler and to the left of a
                    // vertical one.
                    if (currentPosition % (m_divisionInPixels * m_countDivisionInUnit) == 0)
                    {
                        //<2> &&  <5>
                        Point topText = new Point();
                        if (m_defDirection == Direction.Horizontal)
                        {
                            m_Graph.DrawLine(m_Pen, i, m_firstP.Y - m_longSegmentInPixels, i, m_firstP.Y);

                            topText.X = i - m_longSegmentInPixels;
                            topText.Y = m_firstP.Y - m_longSegmentInPixels - m_shiftTextInPixels;
                        }
                        else
                        {
                            m_Graph.DrawLine(m_Pen, m_firstP.X - m_longSegmentInPixels, i, m_firstP.X, i);
                         
                            topText.X = m_firstP.X - m_longSegmentInPixels - 30;
                            topText.Y = i - 5;
                        }
                       
                        // The label counts whole units from the first point. 38 pixels in metric
                        // mode reads 1.0.
                        m_linerNumbers = (double)currentPosition / (m_divisionInPixels * m_countDivisionInUnit);

                        m_Graph.DrawString(m_linerNumbers.ToString("0.0"), m_Font, m_Brush , topText);
                    }
                    else
                    {
                        if (m_defDirection == Direction.Horizontal)
                        {
                            m_Graph.DrawLine(m_Pen, i, m_firstP.Y - m_shortSegmentInPixels, i, m_firstP.Y);
                        }
                        else 
                        {
                            m_Graph.DrawLine(m_Pen, m_firstP.X - m_shortSegmentInPixels, i, m_firstP.X, i);
                        }
                    }
                }
            }
        }

        void UpdateLastPoint()
        {
            int extraValue;

            if (m_defDirection == Direction.Vertical)
            {
                // The length rounds up to the next multiple of 19, plus one. A length of 40 gains
                // 18 to reach 58, and a length already at 38 gains 20.
                extraValue = m_divisionInPixels - ((m_lastP.Y - m_firstP.Y) % m_divisionInPixels);
                m_lastP.Y += extraValue + 1;
            }
            else
            {
                extraValue = m_divisionInPixels - ((m_lastP.X - m_firstP.X) % m_divisionInPixels);
                m_lastP.X += extraValue + 1;
            }
        }
    }
}
