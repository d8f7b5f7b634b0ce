/*
 * Form that fades in when it loads. OnLoad sets Opacity to 0 and starts the timer, and each tick
 * adds Interval/fadeTime to Opacity until it reaches 1, when the timer stops.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Jalterio.Meltetec.Win.Utils.PinkieControls
{
	/// <summary>
	/// Descripción breve de FormEx.
	/// </summary>
	public class FormEx : Form
	{
		private Timer timer;

		[ DefaultValue( 1d )]
		[ Browsable( true )]
		public float FadeTime
		{
			get
			{
				return fadeTime;
			}
			set
			{
				fadeTime = value;
			}
		}

		float fadeTime = 10;

		private Container _components = null;
		public FormEx()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(_components != null)
				{
					_components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this._components = new System.ComponentModel.Container();
			this.timer = new System.Windows.Forms.Timer();
			this.timer.Tick += new System.EventHandler(this.timer_Tick);
			//
			// FormEx
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.Name = "FormEx";
			this.Text = "Form1";

		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad( e );
			if(!DesignMode)
			{
				Opacity = 0;
				timer.Enabled = true;
			}
		}
		private void timer_Tick(object sender, EventArgs e)
		{
			// With the timer's default 100 ms interval and fadeTime 10, each tick adds 0.1, so the
			// form is opaque after about ten ticks.
			Opacity += timer.Interval/fadeTime;
			timer.Enabled = Opacity < 1;
		}

		
	}
}
