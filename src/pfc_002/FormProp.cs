/*
 * Computes stress intensity factors along 795 crack lengths with a Paris object and writes them
 * out. label1 picks the data file and enables button1. button1 reads w, runs calculaPropagacion to
 * fill the five public arrays, then pins them and passes pointers to escribeResultados.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace pfc_002
{
	public class FormProp : System.Windows.Forms.Form
	{
		public Paris ley;
		/// <summary>
		/// Each array holds 795 entries, one per crack length, with the same index across arrays;
		/// every calculation replaces them.
		/// </summary>
		public double[] ak;
		public double[] ki_max_k;
		public double[] ki_min_k;
		public double[] phi;
		public double[] dki_k;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.Button button1;
		private System.ComponentModel.Container components = null;

		public FormProp()
		{
			InitializeComponent();
		}

		public void calculaPropagacion(string nfichero, double w)
		{
			ley = new Paris(nfichero);
			ley.w = w;
			ley.tens.calculaRadio();
			ak = new double[795];
			ki_max_k = new double[795];
			ki_min_k = new double[795];
			phi = new double[795];
			dki_k = new double[795];
			//Longitudes de grieta como en FormMixto.longGrieta
			ak[0] = 0.00000001*ley.tens.a;
			for(int i=1; i<795; i++)
			{
				ak[i] = ak[i-1] + ley.vectorLongitud(ak[0], 0, i, 795);
			}
			//FIT para los estados de carga maxima y minima
			double kmax, kmin;
			for(int i=0; i<795; i++)
			{
				kmax = ley.FIT(ak[i], 1);
				kmin = ley.FIT(ak[i], -1);
				phi[i] = ley.correccionKi(ak[i]);
				// Max and Min order the two results whatever their signs: FIT values -2 and 5 with
				// phi 1 give 5, -2 and a range of 7.
				ki_max_k[i] = Math.Max(kmax,kmin)/phi[i];
				ki_min_k[i] = Math.Min(kmax,kmin)/phi[i];
				dki_k[i] = ki_max_k[i] - ki_min_k[i];
			}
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
			this.label1 = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label1.Location = new System.Drawing.Point(24, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(176, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "Fichero de Datos Iniciales:";
			this.label1.Click += new System.EventHandler(this.label1_Click);
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(48, 56);
			this.textBox1.Name = "textBox1";
			this.textBox1.ReadOnly = true;
			this.textBox1.Size = new System.Drawing.Size(528, 20);
			this.textBox1.TabIndex = 1;
			this.textBox1.Text = "---";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(24, 96);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(64, 23);
			this.label2.TabIndex = 2;
			this.label2.Text = "w [mm]:";
			// 
			// textBox2
			// 
			this.textBox2.Location = new System.Drawing.Point(96, 96);
			this.textBox2.Name = "textBox2";
			this.textBox2.Size = new System.Drawing.Size(104, 20);
			this.textBox2.TabIndex = 3;
			this.textBox2.Text = "";
			// 
			// button1
			// 
			this.button1.Enabled = false;
			this.button1.Location = new System.Drawing.Point(224, 136);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(176, 32);
			this.button1.TabIndex = 4;
			this.button1.Text = "Calcula&r";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// FormProp
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(624, 192);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.button1,
																		  this.textBox2,
																		  this.label2,
																		  this.textBox1,
																		  this.label1});
			this.Name = "FormProp";
			this.Text = "Módulo de Propagación";
			this.ResumeLayout(false);
		}
		#endregion

		private void label1_Click(object sender, System.EventArgs e)
		{
			//carga fichero txt a partir de dialogo
			OpenFileDialog open = new OpenFileDialog();
			open.Filter = "Fichero txt (*.txt)|*.txt|Cualquier extensión (*.*)|*.*";
			open.FilterIndex = 1;
			open.RestoreDirectory = true;
			if(open.ShowDialog() == DialogResult.OK)
			{
				textBox1.Text = open.FileName.ToString();
				button1.Enabled = true;
			}
			else
				textBox1.Text = "---";
		}

		private unsafe void button1_Click(object sender, System.EventArgs e)
		{
			// w is typed in mm and passed in m, so 2 becomes 0.002. Empty or non-numeric text
			// throws and is reported below with the code FPb1c.
			try
			{
				//w se introduce en mm y se pasa a m
				calculaPropagacion(textBox1.Text, Convert.ToDouble(textBox2.Text)*0.001);
				// fixed pins the arrays so the pointers stay valid while escribeResultados runs.
				// The count 795 must match the array lengths.
				fixed (double* x = ak, y1 = ki_max_k, y2 = ki_min_k, y3 = phi, y4 = dki_k)
				{
					ley.escribeResultados(x, y1, y2, y3, y4, 795);
				}
				MessageBox.Show("Cálculo finalizado","Aviso");
			}
			catch(System.Exception exc1)
			{
				string mensaje = "Se ha producido un error en el proceso.\n\nConsulte el manual con el código\n";
				mensaje = mensaje + "FPb1c";
				mensaje = mensaje + "\n\n" + exc1.ToString();
				MessageBox.Show(mensaje,"Error Controlado");
			}
		}
	}
}
