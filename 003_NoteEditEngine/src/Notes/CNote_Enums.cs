using System;
using System.Windows.Forms;

namespace NoteEditEngine.Notes
{
    #region Enum
    public enum GradientType
    {
        None = 0, Linear, Radius, Last
    }

    public enum LineadGradientDirection
    {
        LeftTop_RightBottom = 0, Top_Bottom, RightTop_LeftBottom, Left_Right, Right_Left,
        LeftBottom_RightTop, Bottom_Top, RightBottom_LeftTop,
        Last
    }

    public enum RadiusGradientDirection
    {
        FromRightBottom = 0, FromLeftBottom = 1, FromCenter, FromRightTop, FromLeftTop, Last
    }

    public enum PosStatus
    {
        Show = 0,
        Hide = 1,
    }

    public enum TypeOfNote
    {
        Text = 0, Line, Rect, Ellipse,
        Mosaic, Image,
        RoundedRect, EllipseCallout, RectCallout, RoundedRectCallout,
        TeacherVideo, FsPlayer,
        Video, VideoPlayer, Grid,
        Triangle, Bezier, Group, RightTriangle, Diamond,
        Pentagon,
        Parallelogram, Echelon, Hexagon, EllipseArc,
        RightArrow, DownArrow,

        FreeForm, Pen, HighLighter, FsGrid, TeacherGrid
    }

    public enum TypeOfNoteAni
    {
        /// <summary>
        /// The negative values mark automatic or interpolated transitions, outside the selectable
        /// effects.
        /// </summary>
        NoEffect = 0, Fade, Fly, Zoom, LastOneEffect,
        AutoMultiPosEffect = -1,
        Interpolation = -2
    }

    public enum NoteAniOption
    {
        /// <summary>
        /// Another is 0, the same as Fly_Top, so these two cannot be told apart.
        /// </summary>
        Fly_Top = 0, Fly_Right, Fly_Bottom, Fly_Left, Another = 0
    }

    /// <summary>
    /// None is -1, so All is 0 and the eight resize handles follow clockwise from NW.
    /// </summary>
    public enum TypeOfHandle
    {
        None = -1,
        All = 0, NW, N, NE, E, SE, S, SW, W,
        Radius,
        Callout,
        CalloutStart, CalloutEnd,
        Vertex,
        Vertex2,
        OnText,
        // Other names the code uses: the body of a note (Inside, Mid, and M or Move for a crop
        // window) is All; OnBottomRight is the last of the eight resize handles; NULL follows
        // every handle, so the handles between W and NULL are not snapped.
        Inside = All, Mid = All, M = All, Move = All,
        OnBottomRight = W,
        NULL = OnText + 1
    }

    public enum NotePenDashType
    {
        Solid = 0, Dot, Dash, DashDot, DashDotDot,
        Last
    }

    public enum TypeOfPenCap
    {
        NoArrow = 0, Arrow, OpenArrow, OvalArrow, StealthArrow, DiamondArrow
    }

    public enum GridFitMethod { StretchFit = 0, FitHeight, FitWidth }
    #endregion
}
