/*
 * Holds one animation setting for a note object: its kind, when it starts, how long it runs and an
 * extra option, set all at once through SetAttribute or one by one through the properties. The
 * static helpers sort a kind into the entry group (appear, fadeIn, flyIn, ZoomIn) or the exit
 * group (disappear, fadeOut, flyOut, ZoomOut). GetNoteAniType folds each in/out pair into one
 * shared visual effect. Duplicate builds a copy that points at the same note object.
 */
using System;
using NoteEditEngine.Notes;

namespace NoteEditEngine
{
    public class Animation
    {
        /// <summary>
        /// The note this animation acts on; Duplicate hands this same reference to the copy rather
        /// than duplicating the note.
        /// </summary>
        private CNoteObject actObject;
        private int duration;
        private TypeOfAniStart startType;
        private TypeOfAni aniType;
        private int aniOption;

        public Animation(CNoteObject actObject)
        {
            this.actObject = actObject;
        }
        public void SetAttribute(TypeOfAni aniType, TypeOfAniStart startType, int duration, int option) {
            this.aniType = aniType;
            this.startType = startType;
            this.duration = duration;
            this.aniOption = option;
        }


        /// <summary>
        /// Returns true only for the four entry kinds; every other value falls through to false.
        /// </summary>
        public static bool IsStartAni(TypeOfAni type) {
            switch (type) {
                case TypeOfAni.appear:
                case TypeOfAni.fadeIn:
                case TypeOfAni.flyIn:
                case TypeOfAni.ZoomIn:
                    return true;
                default:
                    return false;
            }
        }

        public static bool IsEndAni(TypeOfAni type) {
            switch (type) {
                case TypeOfAni.disappear:
                case TypeOfAni.fadeOut:
                case TypeOfAni.flyOut:
                case TypeOfAni.ZoomOut:
                    return true;
                default:
                    return false;

            }
        }

        /// <summary>
        /// Maps by effect and drops the direction, so fadeIn and fadeOut both give Fade; direction
        /// is only available from IsStartAni and IsEndAni, and unlisted kinds give NoEffect.
        /// </summary>
        public NoteEditEngine.Notes.TypeOfNoteAni GetNoteAniType() {
            switch (aniType) {
                case TypeOfAni.appear:
                case TypeOfAni.disappear:
                    return TypeOfNoteAni.NoEffect;
                case TypeOfAni.fadeIn:
                case TypeOfAni.fadeOut:
                    return TypeOfNoteAni.Fade;
                case TypeOfAni.flyIn:
                case TypeOfAni.flyOut:
                    return TypeOfNoteAni.Fly;
                case TypeOfAni.ZoomIn:
                case TypeOfAni.ZoomOut:
                    return TypeOfNoteAni.Zoom;
                default:
                    return TypeOfNoteAni.NoEffect;
            }
        }
        public Animation Duplicate() {
            Animation ani = new Animation(actObject);
            ani.Duration = this.duration;
            ani.StartType = this.startType;
            ani.AniType = this.aniType;
            ani.aniOption = this.aniOption;
            return ani;
        }

        public string AniTypeStr {
            get {
                String ret = aniType.ToString();
                // Upper-cases only the first character, so fadeIn becomes FadeIn while ZoomIn
                // stays ZoomIn; an enum name is never empty, so Substring(0, 1) always has a
                // character to take.
                return ret.Substring(0, 1).ToUpper() + ret.Substring(1);
            }
        }


        public NoteEditEngine.Notes.CNoteObject ActObject {
            get { return actObject; }
            set { actObject = value; }
        }
        public int Duration {
            get { return duration; }
            set { duration = value; }
        }

        public TypeOfAni AniType {
            get { return aniType; }
            set { aniType = value; }
        }

        public int AniOption {
            get { return aniOption; }
            set { aniOption = value; }
        }

        public TypeOfAniStart StartType {
            get { return startType; }
            set { startType = value; }
        }
    }
}
