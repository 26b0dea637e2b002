/*
 * Window holding the program menu. Archivo holds Salir, Ir a... opens one of four calculation
 * modules, and Ayuda opens the about box. Each module is a new instance per click shown with
 * ShowDialog, so this window stays blocked until that module closes.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace pfc_002
{
	public class FormInicial : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem menuItem8;
		private System.Windows.Forms.MenuItem menuItem9;
		private System.ComponentModel.Container components = null;

		public FormInicial()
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
		/// <summary>
		/// Items are created in a different order from their positions; the Index values set their
		/// order within each menu.
		/// </summary>
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItem9 = new System.Windows.Forms.MenuItem();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem1,
																					  this.menuItem2,
																					  this.menuItem3});
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem4});
			this.menuItem1.Text = "&Archivo";
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 0;
			this.menuItem4.Text = "Salir";
			this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 1;
			this.menuItem2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem5,
																					  this.menuItem6,
																					  this.menuItem7,
																					  this.menuItem8});
			this.menuItem2.Text = "Ir a...";
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 0;
			this.menuItem5.Text = "Módulo de tensiones";
			this.menuItem5.Click += new System.EventHandler(this.menuItem5_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 1;
			this.menuItem6.Text = "Módulo de Iniciación";
			this.menuItem6.Click += new System.EventHandler(this.menuItem6_Click);
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 2;
			this.menuItem7.Text = "Módulo de Propagación";
			this.menuItem7.Click += new System.EventHandler(this.menuItem7_Click);
			// 
			// menuItem8
			// 
			this.menuItem8.Index = 3;
			this.menuItem8.Text = "Módulo Mixto Iniciación-Propagación";
			this.menuItem8.Click += new System.EventHandler(this.menuItem8_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 2;
			this.menuItem3.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem9});
			this.menuItem3.Text = "Ay&uda";
			// 
			// menuItem9
			// 
			this.menuItem9.Index = 0;
			this.menuItem9.Text = "Acerca de...";
			this.menuItem9.Click += new System.EventHandler(this.menuItem9_Click);
			// 
			// FormInicial
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(634, 435);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Menu = this.mainMenu1;
			this.Name = "FormInicial";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Programa de cálculo de vida a fretting-fatiga";
		}
		#endregion

		private void menuItem4_Click(object sender, System.EventArgs e)
		{
			//Sale de la aplicacion
			this.Close();
		}

		private void menuItem5_Click(object sender, System.EventArgs e)
		{
			//Abre nueva ventana modulo tensiones
			Form1 f = new Form1();
			f.ShowDialog();
		}

		private void menuItem6_Click(object sender, System.EventArgs e)
		{
			//Abre nueva ventana modulo iniciacion
			FormCriterio f = new FormCriterio();
			f.ShowDialog();
		}

		private void menuItem7_Click(object sender, System.EventArgs e)
		{
			//Abre nueva ventana modulo Propagación
			FormProp f = new FormProp();
			f.ShowDialog();
		}

		/// <summary>
		/// FormCriterio builds this same class without showing it; here it opens as an interactive
		/// window.
		/// </summary>
		private void menuItem8_Click(object sender, System.EventArgs e)
		{
			//Abre nueva ventana modulo mixto iniciacion-propagacion
			FormMixto f = new FormMixto();
			f.ShowDialog();
		}

		private void menuItem9_Click(object sender, System.EventArgs e)
		{
			formAbout f = new formAbout();
			f.ShowDialog();
		}
	}
}
