/*
 * A rectangular note shape that can fit a source image of a given size into its position
 * rectangle. Its path is the plain rectangle. GetFitRect reshapes the note's rectangle about its
 * center to the source's aspect ratio according to m_gfmFitMethod, and can cap it at the source's
 * own size. CopyData carries both fit settings to a copy.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace NoteEditEngine.Notes
{
    public class CNoteBaseGrid : CNoteShape
    {
        public GridFitMethod m_gfmFitMethod;
        public Boolean m_bMax1bi1;

        public CNoteBaseGrid( TypeOfNote type ): base( type )
        {
            m_gfmFitMethod = GridFitMethod.FitHeight;
            m_bMax1bi1 = false;
        }

        protected override System.Drawing.Drawing2D.GraphicsPath GetGraphicsPath( System.Drawing.Rectangle rect , float fRatio , bool bForFillPath )
        {
            GraphicsPath gp = new GraphicsPath();
            if( rect.Width > 0 && rect.Height > 0 )
            {
                gp.AddRectangle( rect );
            }
            return gp;
        }

        /// <summary>
        /// FitHeight keeps the height and sets the width, and FitWidth keeps the width and sets the
        /// height, each centered within integer rounding. StretchFit returns the note's rectangle
        /// unchanged.
        /// </summary>
        public Area GetFitRect( int nCurPos , int nSrcWidth , int nSrcHeight )
        {
            Area areaRect = GetObjPosition( nCurPos );
            Area areaTmp = areaRect;

            switch( m_gfmFitMethod )
            {
                case GridFitMethod.FitHeight:
                    // Example: a 200 by 100 rectangle at (0,0) with a 640 by 480 source gives nW =
                    // 100*640/480 = 133, left = 0 - (133-200)/2 = 33 and right = 166. A zero
                    // nSrcHeight throws here, as a zero nSrcWidth does for FitWidth.
                    int nW = ( areaRect.bottom - areaRect.top ) * nSrcWidth / nSrcHeight;
                    areaTmp.left = areaTmp.left - ( nW - ( areaRect.right - areaRect.left ) ) / 2;
                    areaTmp.right = areaTmp.left + nW;
                    break;
                case GridFitMethod.FitWidth:
                    int nH = ( areaRect.right - areaRect.left ) * nSrcHeight / nSrcWidth;
                    areaTmp.top = areaTmp.top - ( nH - ( areaRect.bottom - areaRect.top ) ) / 2;
                    areaTmp.bottom = areaTmp.top + nH;
                    break;
                case GridFitMethod.StretchFit:
                    break;
            }

            // When set, a fitted rectangle wider or taller than the source is replaced by one of
            // exactly the source size centered on it. This applies only with the two fit methods,
            // not StretchFit.
            if( m_bMax1bi1 )
            {
                if( m_gfmFitMethod == GridFitMethod.FitHeight || m_gfmFitMethod == GridFitMethod.FitWidth )
                {
                    if( areaTmp.right - areaTmp.left > nSrcWidth || areaTmp.bottom - areaTmp.top > nSrcHeight )
                    {
                        areaTmp.left = areaTmp.left - ( nSrcWidth - ( areaTmp.right - areaTmp.left ) ) / 2;
                        areaTmp.right = areaTmp.left + nSrcWidth;
                        areaTmp.top = areaTmp.top - ( nSrcHeight - ( areaTmp.bottom - areaTmp.top ) ) / 2;
                        areaTmp.bottom = areaTmp.top + nSrcHeight;
                    }
                }
            }

            return areaTmp;
        }


        // note对象拷贝
        public override void CopyData( CNoteObject noteSrc, bool bApplyAttribute = false )
        {
            // Applying attributes is not supported: a message box is shown and nothing is copied.
            if( bApplyAttribute )
            {
                System.Windows.Forms.MessageBox.Show( "CNoteGrid not implement applyAttribute" );
                return;
            }

            base.CopyData( noteSrc, bApplyAttribute );
            if( noteSrc is CNoteBaseGrid )
            {
                CNoteBaseGrid noteSrcSrc = ( CNoteBaseGrid )noteSrc;
                m_gfmFitMethod = noteSrcSrc.m_gfmFitMethod;
                m_bMax1bi1 = noteSrcSrc.m_bMax1bi1;
            }
            
        }
    }
}
