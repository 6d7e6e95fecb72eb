/*
 * Shows a small always-on-top slider that sets a volume from 0 to 400 percent and mirrors it in a
 * percent label. OnVolumeChanged is raised only when the user releases the mouse or a key over the
 * slider, so listeners hear once per gesture rather than on every step. Volume converts between
 * the slider's whole percent and a float factor.
 */
using System;
using System.Windows.Forms;

namespace NoteEditEngine
{
    public partial class FrmAudioVolume : Form
    {
        public event EventHandler OnVolumeChanged;

        public FrmAudioVolume()
        {
            InitializeComponent();
            this.Text = BasicUtility.Lang.GetResource( this.Name , "FrmAudioVolume" , "" );
        }

        private void VolumeSlider_ValueChanged( object sender , EventArgs e )
        {
            VolumeLbl.Text = VolumeSlider.Value.ToString() +"%";
        }

        private void VolumeSlider_MouseUp( object sender , MouseEventArgs e )
        {
            if (OnVolumeChanged != null)
            {
                OnVolumeChanged(this, new EventArgs());
            }
        }

        private void VolumeSlider_KeyUp( object sender , KeyEventArgs e )
        {
            if (OnVolumeChanged != null)
            {
                OnVolumeChanged(this, new EventArgs());
            }
        }

        public void EnableControl( bool bEnable )
        {
            VolumeLbl.Enabled = bEnable;
            VolumeSlider.Enabled = bEnable;
        }

        public float Volume
        {
            get
            {
                return (float)VolumeSlider.Value / 100;
            }

            set
            {
                // Rounds half up to a whole percent: 0.756 gives Floor(76.1) = 76. A value outside
                // the slider's 0 to 400 range makes the TrackBar throw.
                VolumeSlider.Value = ( int )Math.Floor( value * 100 + 0.5f );
                VolumeLbl.Text = VolumeSlider.Value.ToString() + "%";
            }
        }
    }
}
