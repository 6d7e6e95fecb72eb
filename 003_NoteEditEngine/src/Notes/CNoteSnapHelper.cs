/*
 * Snaps a moved or resized note onto other notes by matching its edges and centers to nearby
 * reference rectangles, and draws dashed guide lines where they meet. SetSnapReference fills a
 * shared list of normalized reference rectangles, recursing into groups, and ClearList empties it.
 * The Get*SnapDistance methods scan that list for the smallest signed offset within 8 screen
 * pixels, returning DEFAULTDISTANCE when none qualifies. The Do*Snap methods apply an offset by
 * moving or resizing a note at a time position. DrawSnapGuildLine then marks the edges that
 * coincide exactly. Every result depends on the reference list as last filled.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace NoteEditEngine.Notes
{
    public class CNoteSnapHelper
    {
        static int m_thresholdToSnap = 8;  // threshold of distance between notes
        /// <summary>
        /// Guide lines overhang both ends by this many units. Static initializers run in textual
        /// order, so it takes the threshold's value of 8.
        /// </summary>
        static int m_marginOfGuildLine = m_thresholdToSnap;
        /// <summary>
        /// Sentinel returned by the distance methods when no reference edge is within snapping
        /// range.
        /// </summary>
        public static int DEFAULTDISTANCE = Int32.MaxValue;
        /// <summary>
        /// Marks a bound in GetSelectedArea as not yet set.
        /// </summary>
        static int INITIALAREA = Int32.MaxValue;
        /// <summary>
        /// Normalized reference rectangles at one time position, compared against by the distance
        /// and guide-line methods; duplicates are kept.
        /// </summary>
        List<Area> m_listSnapReference;
        /// <summary>
        /// One dashed orange-red pen shared by all six guide lines.
        /// </summary>
        Pen penOfGuildline;

        /// <summary>
        /// One guide line with end points in source coordinates; drawn says whether the current
        /// DrawSnapGuildLine pass found a matching edge for it.
        /// </summary>
        class GuideLine
        {
            Pen penOfGuildline;
            public bool drawn;
            public Point ptStart, ptEnd;
            public GuideLine( Pen pen )
            {
                drawn = false;
                penOfGuildline = pen;
            }
            /// <summary>
            /// Draws only when marked in this pass. Equal X ends count as vertical and are
            /// lengthened in Y by the margin at both ends, otherwise in X. The margin is added in
            /// source units before the ratios scale the line to screen units.
            /// </summary>
            public void Draw( Graphics g , float fRatioX , float fRatioY )
            {
                if( drawn )
                {
                    PointF pfStart = ptStart;
                    PointF pfEnd = ptEnd;
                    if( ptStart.X == ptEnd.X )
                    {
                        pfStart.Y -= m_marginOfGuildLine;
                        pfEnd.Y += m_marginOfGuildLine;
                    }
                    else
                    {
                        pfStart.X -= m_marginOfGuildLine;
                        pfEnd.X += m_marginOfGuildLine;
                    }
                    pfStart.X *= fRatioX;
                    pfStart.Y *= fRatioY;
                    pfEnd.X *= fRatioX;
                    pfEnd.Y *= fRatioY;
                    g.DrawLine( penOfGuildline , pfStart , pfEnd );
                }
            }
        };

        GuideLine LeftGuideLine;
        GuideLine RightGuideLine;
        GuideLine TopGuideLine;
        GuideLine BottomGuideLine;
        GuideLine HorizontalCenterGuideLine;
        GuideLine VerticalCenterGuideLine;
        /// <summary>
        /// The six guide lines in a fixed order, used to reset and draw them together.
        /// </summary>
        List<GuideLine> guideLines;

        public CNoteSnapHelper()
        {
            penOfGuildline = new Pen( Brushes.OrangeRed , 1f );
            penOfGuildline.DashStyle = DashStyle.Dash;
            LeftGuideLine = new GuideLine( penOfGuildline );
            RightGuideLine = new GuideLine( penOfGuildline );
            TopGuideLine = new GuideLine( penOfGuildline );
            BottomGuideLine = new GuideLine( penOfGuildline );
            HorizontalCenterGuideLine = new GuideLine( penOfGuildline );
            VerticalCenterGuideLine = new GuideLine( penOfGuildline );
            guideLines = new List<GuideLine>();
            guideLines.Add( LeftGuideLine );
            guideLines.Add( RightGuideLine );
            guideLines.Add( TopGuideLine );
            guideLines.Add( BottomGuideLine );
            guideLines.Add( VerticalCenterGuideLine );
            guideLines.Add( HorizontalCenterGuideLine );
            m_listSnapReference = new List<Area>();
        }

        public void SetSnapReference( CNoteObject note , long currentTime )
        {
            // Stores the note's rectangle at currentTime, normalized. For a group it then adds
            // every member too, so a group contributes its own rectangle and those of all members,
            // nested groups included.
            Area nowArea = note.GetObjPosition( currentTime );
            nowArea.NormalizeRect();
            m_listSnapReference.Add( nowArea );
            // 如果是组合对象，把组内的对象都进行处理
            if( note is CNoteGroup )
            {
                foreach( CNoteObject CNote in ( note as CNoteGroup ).m_listNote )
                {
                    SetSnapReference( CNote , currentTime );
                }
            }
        }

        public void ClearList()
        {
            m_listSnapReference.Clear();
        }

        // get the selected areas
        public Area GetSelectedArea( List<CNoteObject> listThemeBK , List<CNoteObject> listNote , List<CNoteObject> listTopMost , long curTime )
        {
            // All four bounds start at Int32.MaxValue. If no note in the three lists is selected,
            // that all-MaxValue rectangle is what is returned.
            Area selectedArea = new Area( INITIALAREA , INITIALAREA , INITIALAREA , INITIALAREA );
            Area tmpArea;
            // The three loops are identical. The first selected note seeds the bounds, and later
            // ones widen them to the bounding box of all selected rectangles, normalized, at
            // curTime.
            foreach (CNoteObject CNote in listThemeBK)
            {
                if (CNote.m_bSelected)
                {
                    tmpArea = CNote.GetObjPosition(curTime);
                    tmpArea.NormalizeRect();
                    // Left and right both still at the sentinel means no rectangle has been taken
                    // yet.
                    if (selectedArea.left == INITIALAREA && selectedArea.right == INITIALAREA)
                    {
                        selectedArea.left = tmpArea.left;
                        selectedArea.right = tmpArea.right;
                        selectedArea.top = tmpArea.top;
                        selectedArea.bottom = tmpArea.bottom;
                    }
                    else
                    {
                        selectedArea.top = Math.Min(selectedArea.top, tmpArea.top);
                        selectedArea.left = Math.Min(selectedArea.left, tmpArea.left);
                        selectedArea.bottom = Math.Max(selectedArea.bottom, tmpArea.bottom);
                        selectedArea.right = Math.Max(selectedArea.right, tmpArea.right);
                    }
                }
            }

            foreach (CNoteObject CNote in listNote)
            {
                if (CNote.m_bSelected)
                {
                    tmpArea = CNote.GetObjPosition(curTime);
                    tmpArea.NormalizeRect();
                    if (selectedArea.left == INITIALAREA && selectedArea.right == INITIALAREA)
                    {
                        selectedArea.left = tmpArea.left;
                        selectedArea.right = tmpArea.right;
                        selectedArea.top = tmpArea.top;
                        selectedArea.bottom = tmpArea.bottom;
                    }
                    else
                    {
                        selectedArea.top = Math.Min(selectedArea.top, tmpArea.top);
                        selectedArea.left = Math.Min(selectedArea.left, tmpArea.left);
                        selectedArea.bottom = Math.Max(selectedArea.bottom, tmpArea.bottom);
                        selectedArea.right = Math.Max(selectedArea.right, tmpArea.right);
                    }
                }
            }

            foreach (CNoteObject CNote in listTopMost)
            {
                if (CNote.m_bSelected)
                {
                    tmpArea = CNote.GetObjPosition(curTime);
                    tmpArea.NormalizeRect();
                    if (selectedArea.left == INITIALAREA && selectedArea.right == INITIALAREA)
                    {
                        selectedArea.left = tmpArea.left;
                        selectedArea.right = tmpArea.right;
                        selectedArea.top = tmpArea.top;
                        selectedArea.bottom = tmpArea.bottom;
                    }
                    else
                    {
                        selectedArea.top = Math.Min(selectedArea.top, tmpArea.top);
                        selectedArea.left = Math.Min(selectedArea.left, tmpArea.left);
                        selectedArea.bottom = Math.Max(selectedArea.bottom, tmpArea.bottom);
                        selectedArea.right = Math.Max(selectedArea.right, tmpArea.right);
                    }
                }
            }

            return selectedArea;
        }

        // De-regular the area
        private Area AreaDeRegular( Area selectedArea, Area oriArea ){
            // Turns a normalized rectangle back to the orientation of the rectangle it came from.
            // Left and right are swapped when the original's edges match the opposite normalized
            // edges, and top and bottom are treated the same way separately. Example: original
            // left 200, right 100 with selected left 100, right 200 gives left 200, right 100.
            // Only exact matches trigger a swap.
            Area tmp = selectedArea;
            if( oriArea.left == selectedArea.right || oriArea.right == selectedArea.left )
            {
                tmp.left = selectedArea.right;
                tmp.right = selectedArea.left;
            }

            if( oriArea.top == selectedArea.bottom || oriArea.bottom == selectedArea.top )
            {
                tmp.top = selectedArea.bottom;
                tmp.bottom = selectedArea.top;
            }

            return tmp;
        }

        /// <summary>
        /// Move snap in X. It finds the smallest signed offset that puts the selection's left or
        /// right edge onto any reference left or right edge, or its integer center onto a reference
        /// center. A positive result raises both left and right. Only candidates within nSnap
        /// count; with none the result stays DEFAULTDISTANCE.
        /// </summary>
        public int GetHorizontalSnapDistance( Area selectedArea , int nWidth , int nSrcWidth , TypeOfHandle typeOfHandle )
        {
            if( typeOfHandle < TypeOfHandle.NULL && typeOfHandle > TypeOfHandle.W )
            {
                return DEFAULTDISTANCE;
            }
            // nSnap turns the 8-pixel screen threshold into source units. With nWidth 960 and
            // nSrcWidth 1920 the ratio is 0.5 and nSnap is 16.
            float fRatioX = ( float )nWidth / ( float )nSrcWidth;
            int nMinDistace = DEFAULTDISTANCE;
            // area translated to screen  coordinate
            int nSnap = ( int )( m_thresholdToSnap / fRatioX );
            foreach( Area area in m_listSnapReference )
            {
                // 处理左右边
                // 对齐右边
                if( Math.Abs( area.left - selectedArea.left ) <= nSnap )
                {
                    // Keeps the current best unless the new candidate is at least as close. Equal
                    // sizes go to the newer candidate, so candidates equally far on opposite sides
                    // end with the later one's sign.
                    nMinDistace = ( Math.Abs( nMinDistace ) < Math.Abs( area.left - selectedArea.left ) ) ? nMinDistace : ( area.left - selectedArea.left );
                }
                // 对齐左边
                if( Math.Abs( area.right - selectedArea.left ) <= nSnap )
                {
                    nMinDistace = ( Math.Abs( nMinDistace ) < Math.Abs( area.right - selectedArea.left ) ) ? nMinDistace : ( area.right - selectedArea.left );
                }
                // 与右边对齐
                if( Math.Abs( area.left - selectedArea.right ) <= nSnap )
                {
                    nMinDistace = ( Math.Abs( nMinDistace ) < Math.Abs( area.left - selectedArea.right ) ) ? nMinDistace : ( area.left - selectedArea.right );
                }
                // 与左边对齐
                if( Math.Abs( area.right - selectedArea.right ) <= nSnap )
                {
                    nMinDistace = ( Math.Abs( nMinDistace ) < Math.Abs( area.right - selectedArea.right ) ) ? nMinDistace : ( area.right - selectedArea.right );
                }
                // 中点对齐
                int nTmp = ( area.left + area.right ) / 2 - ( selectedArea.left + selectedArea.right ) / 2;
                if( Math.Abs( nTmp ) <= nSnap )
                {
                    nMinDistace = ( Math.Abs( nMinDistace ) < Math.Abs( nTmp ) ) ? nMinDistace : nTmp;
                }
            }
            // Example: reference 100..300, selection 94..190, nSnap 8. Only left-to-left qualifies
            // at 6; the other edge gaps are 206, -90 and 110, and the center gap is 200 - 142 =
            // 58. The result is 6.
            return nMinDistace;
        }

        /// <summary>
        /// Resize snap in X. Nearness is tested on tmpRect, but the offset returned is measured
        /// from the matching edge of oriArea, the rectangle before the drag. No center alignment is
        /// tried.
        /// </summary>
        public int GetHorizontalSnapDistance( CNoteObject note , Area selectedArea, Area oriArea, int nWidth , int nSrcWidth , TypeOfHandle typeOfHandle ){
            if( typeOfHandle < TypeOfHandle.NULL && typeOfHandle > TypeOfHandle.W )
            {
                return DEFAULTDISTANCE;
            }
            float fRatioX = ( float )nWidth / ( float )nSrcWidth;
            int nMinDistace = DEFAULTDISTANCE;
            // area translated to screen  coordinate
            int nSnap = ( int )( m_thresholdToSnap / fRatioX );

            Area tmpRect = selectedArea;
            if( !( note is CNoteLine ) )
            {
                // Lines keep selectedArea as given; other notes are compared with it flipped back
                // to oriArea's orientation.
                tmpRect = AreaDeRegular( selectedArea , oriArea );
            }

            foreach( Area area in m_listSnapReference )
            {
                // 处理左右边
                // 对齐右边
                if( typeOfHandle != TypeOfHandle.E && typeOfHandle != TypeOfHandle.NE && typeOfHandle != TypeOfHandle.SE )
                {
                    // Reached for every handle except E, NE and SE, which move only the right
                    // edge; NULL, N and S test both sides.
                    if( Math.Abs( area.left - tmpRect.left ) <= nSnap )
                    {
                        nMinDistace = ( Math.Abs( nMinDistace ) < Math.Abs( area.left - oriArea.left ) ) ? nMinDistace : ( area.left - oriArea.left );
                    }
                    // 对齐左边
                    if( Math.Abs( area.right - tmpRect.left ) <= nSnap )
                    {
                        nMinDistace = ( Math.Abs( nMinDistace ) < Math.Abs( area.right - oriArea.left ) ) ? nMinDistace : ( area.right - oriArea.left );
                    }
                }

                if( typeOfHandle != TypeOfHandle.W && typeOfHandle != TypeOfHandle.NW && typeOfHandle != TypeOfHandle.SW )
                {
                    // 与右边对齐
                    if( Math.Abs( area.left - tmpRect.right ) <= nSnap )
                    {
                        // Reached for every handle except W, NW and SW, which move only the left
                        // edge.
                        nMinDistace = ( Math.Abs( nMinDistace ) < Math.Abs( area.left - oriArea.right ) ) ? nMinDistace : ( area.left - oriArea.right );
                    }
                    // 与左边对齐
                    if( Math.Abs( area.right - tmpRect.right ) <= nSnap )
                    {
                        nMinDistace = ( Math.Abs( nMinDistace ) < Math.Abs( area.right - oriArea.right ) ) ? nMinDistace : ( area.right - oriArea.right );
                    }
                }
            }
            return nMinDistace;
        }

        /// <summary>
        /// Vertical counterpart of the move snap. It compares tops and bottoms with reference tops
        /// and bottoms, plus integer centers. A positive result raises top and bottom. The
        /// threshold comes from nHeight over nSrcHeight, and the tie and sentinel rules are the
        /// same.
        /// </summary>
        public int GetVerticalSnapDistance( Area selectedArea , int nHeight , int nSrcHeight , TypeOfHandle typeOfHandle )
        {
            if( typeOfHandle < TypeOfHandle.NW && typeOfHandle > TypeOfHandle.W )
            {
                return DEFAULTDISTANCE;
            }
            float fRatioY = ( float )nHeight / ( float )nSrcHeight;
            int nMinDistace = DEFAULTDISTANCE;
            // area translated to screen  coordinate
            int nSnap = ( int )( m_thresholdToSnap / fRatioY );
            foreach( Area area in m_listSnapReference )
            {
                // 上边对上边
                if( Math.Abs( area.top - selectedArea.top ) <= nSnap )
                {
                    nMinDistace = ( Math.Abs( nMinDistace ) < Math.Abs( area.top - selectedArea.top ) ) ? nMinDistace : ( area.top - selectedArea.top );
                }
                // 上边对下边
                if( Math.Abs( area.bottom - selectedArea.top ) <= nSnap )
                {
                    nMinDistace = ( Math.Abs( nMinDistace ) < Math.Abs( area.bottom - selectedArea.top ) ) ? nMinDistace : ( area.bottom - selectedArea.top );
                }
                // 下边对上边
                if( Math.Abs( area.top - selectedArea.bottom ) <= nSnap )
                {
                    nMinDistace = ( Math.Abs( nMinDistace ) < Math.Abs( area.top - selectedArea.bottom ) ) ? nMinDistace : ( area.top - selectedArea.bottom );
                }
                // 下边对下边
                if( Math.Abs( area.bottom - selectedArea.bottom ) <= nSnap )
                {
                    nMinDistace = ( Math.Abs( nMinDistace ) < Math.Abs( area.bottom - selectedArea.bottom ) ) ? nMinDistace : ( area.bottom - selectedArea.bottom );
                }
                // 中点对齐
                int nTmp = ( area.top + area.bottom ) / 2 - ( selectedArea.top + selectedArea.bottom ) / 2;
                if( Math.Abs( nTmp ) <= nSnap )
                {
                    nMinDistace = ( Math.Abs( nMinDistace ) < Math.Abs( nTmp ) ) ? nMinDistace : nTmp;
                }
            }
            return nMinDistace;
        }

        /// <summary>
        /// Vertical counterpart of the resize snap: nearness is tested on tmpRect, the offset is
        /// taken from oriArea, and no center alignment is tried.
        /// </summary>
        public int GetVerticalSnapDistance( CNoteObject note , Area selectedArea, Area oriArea, int nHeight , int nSrcHeight , TypeOfHandle typeOfHandle ){
            if( typeOfHandle < TypeOfHandle.NULL && typeOfHandle > TypeOfHandle.W )
            {
                return DEFAULTDISTANCE;
            }
            float fRatioY = ( float )nHeight / ( float )nSrcHeight;
            int nMinDistace = DEFAULTDISTANCE;
            // area translated to screen  coordinate
            int nSnap = ( int )( m_thresholdToSnap / fRatioY );
            Area tmpRect = selectedArea;
            if( !( note is CNoteLine ) )
            {
                tmpRect = AreaDeRegular( selectedArea , oriArea );
            }
            foreach( Area area in m_listSnapReference )
            {
                // 上边对上边
                if( typeOfHandle != TypeOfHandle.SW && typeOfHandle != TypeOfHandle.S && typeOfHandle != TypeOfHandle.SE )
                {
                    // Skipped for SW, S and SE, which move only the bottom edge.
                    if( Math.Abs( area.top - tmpRect.top ) <= nSnap )
                    {
                        nMinDistace = ( Math.Abs( nMinDistace ) < Math.Abs( area.top - oriArea.top ) ) ? nMinDistace : ( area.top - oriArea.top );
                    }
                    // 上边对下边
                    if( Math.Abs( area.bottom - tmpRect.top ) <= nSnap )
                    {
                        nMinDistace = ( Math.Abs( nMinDistace ) < Math.Abs( area.bottom - oriArea.top ) ) ? nMinDistace : ( area.bottom - oriArea.top );
                    }                
                }

                if( typeOfHandle != TypeOfHandle.NW && typeOfHandle != TypeOfHandle.N && typeOfHandle != TypeOfHandle.NE )
                {
                    // 下边对上边
                    if( Math.Abs( area.top - tmpRect.bottom ) <= nSnap )
                    {
                        // Skipped for NW, N and NE, which move only the top edge.
                        nMinDistace = ( Math.Abs( nMinDistace ) < Math.Abs( area.top - oriArea.bottom ) ) ? nMinDistace : ( area.top - oriArea.bottom );
                    }
                    // 下边对下边
                    if( Math.Abs( area.bottom - tmpRect.bottom ) <= nSnap )
                    {
                        nMinDistace = ( Math.Abs( nMinDistace ) < Math.Abs( area.bottom - oriArea.bottom ) ) ? nMinDistace : ( area.bottom - oriArea.bottom );
                    }
                }
            }
            return nMinDistace;
        }

        /// <summary>
        /// Shifts the note by distance in X at curTime. For a group it then shifts every member by
        /// the same distance, recursing through nested groups.
        /// </summary>
        public void DoHorizontalSnap( CNoteObject note, int distance, long curTime)
        {
            Area tmparea = note.GetObjPosition(curTime);
            tmparea.left += distance;
            tmparea.right += distance;
            note.ModifyPosition(tmparea , ( int )curTime );

            if( note is CNoteGroup )
            {
                foreach( CNoteObject CNote in ( note as CNoteGroup ).m_listNote )
                {
                    DoHorizontalSnap( CNote, distance, curTime);
                }
            }
        }

        /// <summary>
        /// Resize snap for one note. The offset is scaled by this note's width over the edited
        /// note's width, so each note changes by the same fraction of its width. Example: distance
        /// 10, curEditNoteWidth 200 and a note 100 wide give nDis = 10 / 200 * 100 = 5. A zero
        /// curEditNoteWidth uses distance unscaled.
        /// </summary>
        public void DoHorizontalSnap( CNoteObject note , int distance , float curEditNoteWidth , TypeOfHandle typeOfHandle , long curTime )
        {
            Area tmparea = note.GetObjPosition( curTime );
            float fNowWidth = Math.Abs( tmparea.right - tmparea.left );
            int nDis;
            if( curEditNoteWidth != 0 )
            {
                nDis = ( int )( distance / curEditNoteWidth * fNowWidth );
            }
            else
            {
                nDis = distance;
            }

            // West handles move the left edge and east handles the right. N, S and NULL change no
            // X value, but the position is still written back.
            if( typeOfHandle == TypeOfHandle.SW || typeOfHandle == TypeOfHandle.W || typeOfHandle == TypeOfHandle.NW )
            {
                tmparea.left += nDis;
            }
            else if( typeOfHandle == TypeOfHandle.NE || typeOfHandle == TypeOfHandle.E || typeOfHandle == TypeOfHandle.SE )
            {
                tmparea.right += nDis;
            }

            // Keeps a nonzero width: edges that meet are pulled one unit apart.
            if( tmparea.left == tmparea.right )
            {
                tmparea.right = tmparea.left + 1;
            }
            note.ModifyPosition( tmparea , ( int )curTime );
        }


        /// <summary>
        /// Vertical counterpart of the move snap: shifts top and bottom, then recurses into group
        /// members.
        /// </summary>
        public void DoVerticalSnap( CNoteObject note, int distance, long curTime)
        {
            Area tmparea = note.GetObjPosition(curTime);
            tmparea.top += distance;
            tmparea.bottom += distance;
            note.ModifyPosition(tmparea , ( int )curTime );

            if( note is CNoteGroup )
            {
                foreach( CNoteObject CNote in ( note as CNoteGroup ).m_listNote )
                {
                    DoVerticalSnap( CNote, distance, curTime);
                }
            }
        }

        /// <summary>
        /// Vertical resize snap: the offset is scaled by this note's height over curEditNoteHeight,
        /// or left unscaled when that is zero. North handles move the top and south handles the
        /// bottom, and a top equal to the bottom is pulled one unit apart.
        /// </summary>
        public void DoVerticalSnap( CNoteObject note , int distance , float curEditNoteHeight , TypeOfHandle typeOfHandle , long curTime )
        {
            Area tmparea = note.GetObjPosition( curTime );
            float fNowHeight = Math.Abs( tmparea.bottom - tmparea.top );
            int nDis;
            if( curEditNoteHeight != 0 )
            {
                nDis = ( int )( distance / curEditNoteHeight * fNowHeight );
            }
            else
            {
                nDis = distance;
            }
            if( typeOfHandle == TypeOfHandle.NW || typeOfHandle == TypeOfHandle.N || typeOfHandle == TypeOfHandle.NE )
            {
                tmparea.top += nDis;
            }
            else if( typeOfHandle == TypeOfHandle.SW || typeOfHandle == TypeOfHandle.S || typeOfHandle == TypeOfHandle.SE )
            {
                tmparea.bottom += nDis;
            }
            if( tmparea.top == tmparea.bottom )
            {
                tmparea.bottom = tmparea.top + 1;
            }
            note.ModifyPosition( tmparea , ( int )curTime );
        }

        // Draw line(s) for snap to display    
        private enum LineDirection{
            Vertical,
            Horizontal,
        };

        // center, left or right align
        private void DrawSnapGuildLineTool( GuideLine guildLine , Area selectedArea , int coordinate , Area recordArea , LineDirection lineDirection , bool bcentral = false )
        {
            // A vertical line sits at x = coordinate. The first match in a pass spans from the
            // lowest to the highest top or bottom of the selection and the reference. Later
            // matches only widen the span to take in the new reference. Horizontal lines mirror
            // this in X.
            if( lineDirection == LineDirection.Vertical )
            {
                int centerX = ( recordArea.left + recordArea.right ) / 2;
                // && binds tighter than ||: an edge line matches a reference left or right edge,
                // and a center line matches only the reference's integer center. Both need exact
                // equality.
                if( ( coordinate == recordArea.left || coordinate == recordArea.right ) && !bcentral || bcentral && coordinate == centerX )
                {
                    if( !guildLine.drawn )
                    {
                        guildLine.drawn = true;
                        guildLine.ptStart.X = coordinate;
                        guildLine.ptEnd.X = coordinate;
                        guildLine.ptStart.Y = Math.Min( selectedArea.top , recordArea.top );
                        guildLine.ptStart.Y = Math.Min( guildLine.ptStart.Y , recordArea.bottom );
                        guildLine.ptStart.Y = Math.Min( guildLine.ptStart.Y , selectedArea.bottom );
                        guildLine.ptEnd.Y = Math.Max( selectedArea.bottom , recordArea.bottom );
                        guildLine.ptEnd.Y = Math.Max( guildLine.ptEnd.Y , recordArea.top );
                        guildLine.ptEnd.Y = Math.Max( guildLine.ptEnd.Y , selectedArea.top );
                    }
                    else if( guildLine.drawn )
                    {
                        // Already started in this pass by an earlier reference: only widen the
                        // span with this reference's top and bottom.
                        guildLine.ptStart.Y = Math.Min( guildLine.ptStart.Y , recordArea.top );
                        guildLine.ptStart.Y = Math.Min( guildLine.ptStart.Y , recordArea.bottom );
                        guildLine.ptEnd.Y = Math.Max( guildLine.ptEnd.Y , recordArea.top );
                        guildLine.ptEnd.Y = Math.Max( guildLine.ptEnd.Y , recordArea.bottom );
                    }

                }
            }
            else
            {
                int centerY = ( recordArea.top + recordArea.bottom ) / 2;
                if( ( coordinate == recordArea.top || coordinate == recordArea.bottom ) && !bcentral || bcentral && coordinate == centerY )
                {
                    if( !guildLine.drawn )
                    {
                        guildLine.drawn = true;
                        guildLine.ptStart.Y = coordinate;
                        guildLine.ptEnd.Y = coordinate;
                        guildLine.ptStart.X = Math.Min( selectedArea.left , recordArea.left );
                        guildLine.ptStart.X = Math.Min( guildLine.ptStart.X , recordArea.right );
                        guildLine.ptStart.X = Math.Min( guildLine.ptStart.X , selectedArea.right );
                        guildLine.ptEnd.X = Math.Max( selectedArea.right , recordArea.right );
                        guildLine.ptEnd.X = Math.Max( guildLine.ptEnd.X , recordArea.left );
                        guildLine.ptEnd.X = Math.Max( guildLine.ptEnd.X , selectedArea.left );
                    }
                    else if( guildLine.drawn )
                    {
                        guildLine.ptStart.X = Math.Min( guildLine.ptStart.X , recordArea.left );
                        guildLine.ptStart.X = Math.Min( guildLine.ptStart.X , recordArea.right );
                        guildLine.ptEnd.X = Math.Max( guildLine.ptEnd.X , recordArea.left );
                        guildLine.ptEnd.X = Math.Max( guildLine.ptEnd.X , recordArea.right );
                    }
                }
            }
        }

        /// <summary>
        /// Tests every reference against the selection's four edges in source coordinates, then
        /// draws each marked line scaled by nWidth/nSrcWidth and nHeight/nSrcHeight.
        /// </summary>
        public void DrawSnapGuildLine( Graphics g , Area selectedArea , int nWidth , int nHeight , int nSrcWidth , int nSrcHeight , TypeOfHandle typeOfHandle )
        {
            float fRatioX = ( float )nWidth / ( float )nSrcWidth;
            float fRatioY = ( float )nHeight / ( float )nSrcHeight;

            // Flags from the previous call are cleared so only edges that match now are drawn.
            foreach( GuideLine line in guideLines )
            {
                line.drawn = false;
            }

            foreach( Area recordArea in m_listSnapReference )
            {
                DrawSnapGuildLineTool( LeftGuideLine , selectedArea , selectedArea.left , recordArea , LineDirection.Vertical );
                DrawSnapGuildLineTool( RightGuideLine , selectedArea , selectedArea.right , recordArea , LineDirection.Vertical );
                DrawSnapGuildLineTool( TopGuideLine , selectedArea , selectedArea.top , recordArea , LineDirection.Horizontal );
                DrawSnapGuildLineTool( BottomGuideLine , selectedArea , selectedArea.bottom , recordArea , LineDirection.Horizontal );

                // Center guides are tried only for moves, matching the resize distance methods,
                // which test no centers.
                if( typeOfHandle == TypeOfHandle.NULL ){
                    DrawSnapGuildLineTool( VerticalCenterGuideLine , selectedArea , ( selectedArea.left + selectedArea.right ) / 2 , recordArea , LineDirection.Vertical ,true  );
                    DrawSnapGuildLineTool( HorizontalCenterGuideLine , selectedArea , ( selectedArea.top + selectedArea.bottom ) / 2 , recordArea , LineDirection.Horizontal , true );
                }
            }

            foreach( GuideLine line in guideLines )
            {
                line.Draw( g , fRatioX , fRatioY );
            }
        }
    }
}
