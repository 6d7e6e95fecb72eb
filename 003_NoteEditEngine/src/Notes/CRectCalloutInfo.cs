/*
 * Describes a callout tail for a rectangle as fractions of the rectangle's width and height, so
 * the tail scales with the rectangle. AddCallOut adds two lines to a path: from a start point on
 * an edge to the aimed point, then back to an end point slid along that edge by m_fOpenOffset.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
namespace NoteEditEngine.Notes
{
    public class CRectCalloutInfo
    {
        public float m_fX; // specify the aimed point
        public float m_fY;

        public float m_fStartX;
        public float m_fStartY;
        //offset for the two lines at tail
        public float m_fOpenOffset;
        /// <summary>
        /// Defaults aim below the rectangle (y 1.2), with the tail starting on the bottom edge.
        /// </summary>
        public CRectCalloutInfo()
        {
            m_fX = 0.3f;
            m_fY = 1.2f;
            m_fStartX = 0.4f;
            m_fStartY = 1.0f;
            m_fOpenOffset = 0.2f;
        }
        public void CopyData(CRectCalloutInfo src)
        {
            m_fX = src.m_fX;
            m_fY = src.m_fY;
            m_fStartX = src.m_fStartX;
            m_fStartY = src.m_fStartY;
            m_fOpenOffset = src.m_fOpenOffset;
        }

        /// <summary>
        /// The aim point rounds to the nearest pixel, while the start and end points truncate. For
        /// a 100x50 rectangle at the origin with the defaults, the aim is (30.5, 60.5), giving (30,
        /// 60).
        /// </summary>
        public Point GetCalloutPoint(Rectangle rect)
        {
            return new Point((int)(rect.Left + rect.Width * m_fX + 0.5f), (int)(rect.Top + rect.Height * m_fY + 0.5f));
        }
        public Point GetCalloutStartPoint(Rectangle rect)
        {
            return new Point((int)(rect.Left + rect.Width * m_fStartX), (int)(rect.Top + rect.Height * m_fStartY));
        }
        public Point GetCalloutEndPoint(Rectangle rect)
        {            
            Point ptEnd = GetCalloutStartPoint(rect);
            // The edge is found by exact float comparison, and the end slides clockwise: right
            // along the top, down along the right, left along the bottom and up along the left.
            // With the defaults on a 100x50 rectangle, the start (40, 50) is on the bottom, so the
            // end is (20, 50). A start on no edge returns the start itself.
            if (m_fStartY == 0.0f)
            {
                ptEnd.X = (int)(rect.Left + rect.Width * (m_fStartX + m_fOpenOffset));
            }
            else if (m_fStartX == 1.0f)
            {                
                ptEnd.Y = (int)(rect.Top + rect.Height * (m_fStartY + m_fOpenOffset));
            }
            else if (m_fStartY == 1.0f)
            {
                ptEnd.X = (int)(rect.Left + rect.Width * (m_fStartX - m_fOpenOffset));
            }
            else if (m_fStartX == 0.0f)
            {
                ptEnd.Y = (int)(rect.Top + rect.Height * (m_fStartY - m_fOpenOffset));
            }
            return ptEnd;
        }
        public void AddCallOut(Rectangle rect, GraphicsPath graphPath)
        {
            Point ptAim = GetCalloutPoint(rect);
            Point ptStart = GetCalloutStartPoint(rect);
            Point ptEnd = GetCalloutEndPoint(rect);
            graphPath.AddLine(ptStart, ptAim);           
            graphPath.AddLine(ptAim, ptEnd);
        }
    }
}
