/*
 * Computes, for 795 crack depths, the cycles given by three initiation criteria and writes them to
 * a tab-separated file. label1 picks the data file and enables button1, which asks for an output
 * path and calls calculaIniciacion. A FormMixto instance that is never shown supplies the data
 * reading, the depths and the criterion methods.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace pfc_002
{
	public class FormCriterio : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Button button1;
		private System.ComponentModel.Container components = null;

		public FormCriterio()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The four objects are assigned to m before the loop because criterio_mcd, criterio_swt
		/// and criterio_cross are called through m. The loop reads 795 values through the pointer
		/// m.a, the same count passed to longGrieta, so the two numbers must change together.
		/// </summary>
		public unsafe void calculaIniciacion(string nfichero, string nresultados)
		{
			//Se usan los datos y criterios del Módulo Mixto
			FormMixto m = new FormMixto();
			m.leeDatosIni(nfichero);
			m.path = nfichero;
			m.longGrieta(0, 795);
			m.ley1 = new Paris(nfichero);
			m.mcd = new McDiarmid();
			m.swt1 = new SmithWatsonTopper();
			m.cross1 = new Crossland();

			//Escritura de resultados
			System.IO.FileStream fs = new System.IO.FileStream(nresultados, System.IO.FileMode.Create);
			System.IO.StreamWriter sw = new System.IO.StreamWriter(fs);
			sw.WriteLine("z[m]\tNi_McD[ciclos]\tNi_SWT[ciclos]\tNi_Cross[ciclos]");
			for(int i=0; i<795; i++)
			{
				sw.WriteLine(*(m.a+i) + "\t" + m.criterio_mcd(*(m.a+i)) + "\t" + m.criterio_swt(*(m.a+i)) + "\t" + m.criterio_cross(*(m.a+i)));
			}
			sw.Close();
			fs.Close();
			// m is a form, so it is disposed once its values have been written.
			m.Dispose();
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
			// button1
			// 
			this.button1.Enabled = false;
			this.button1.Location = new System.Drawing.Point(224, 96);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(176, 32);
			this.button1.TabIndex = 2;
			this.button1.Text = "Calcula&r";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// FormCriterio
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(624, 152);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.button1,
																		  this.textBox1,
																		  this.label1});
			this.Name = "FormCriterio";
			this.Text = "Módulo de Iniciación";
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

		/// <summary>
		/// Errors are reported with the code FCb1c and the exception text; cancelling the save
		/// dialog skips the calculation.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			try
			{
				SaveFileDialog save = new SaveFileDialog();
				save.Filter = "Fichero xls (*.xls)|*.xls|Fichero txt (*.txt)|*.txt|Cualquier extensión (*.*)|*.*";
				save.FilterIndex = 1;
				save.Title = "Guardar resultados como";
				save.RestoreDirectory = true;
				if(save.ShowDialog() == DialogResult.OK)
				{
					calculaIniciacion(textBox1.Text, save.FileName.ToString());
					MessageBox.Show("Cálculo finalizado","Aviso");
				}
			}
			catch(System.Exception exc1)
			{
				string mensaje = "Se ha producido un error en el proceso.\n\nConsulte el manual con el código\n";
				mensaje = mensaje + "FCb1c";
				mensaje = mensaje + "\n\n" + exc1.ToString();
				MessageBox.Show(mensaje,"Error Controlado");
			}
		}
	}
}
