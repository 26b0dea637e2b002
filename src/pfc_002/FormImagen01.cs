/*
 * Borderless white 400×300 window, centred and kept off the taskbar, that closes itself about two
 * seconds after creation because its timer starts enabled with a 2000 ms interval.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace pfc_002
{
	public class FormImagen01 : System.Windows.Forms.Form
	{
		// The splash picture is missing, so this blank form stands in for it.
		private System.Windows.Forms.Timer timer1;
		private System.ComponentModel.IContainer components;

		public FormImagen01()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Código generado por el Diseñador de Windows Forms
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			// 
			// timer1
			// 
			this.timer1.Enabled = true;
			this.timer1.Interval = 2000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// FormImagen01
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(400, 300);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FormImagen01";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "FormImagen01";
		}
		#endregion

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			//Cierra la ventana de presentación
			timer1.Stop();
			this.Close();
		}
	}
}
