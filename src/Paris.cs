using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;



public class Paris
{
	public double w;        // ancho de la probeta

	public Tensiones tens;	// estado de tensiones del polígono y cálculo iterativo del sif en base a los datos del ini
	public double c;        // constantes de la ley de Paris
	public double n;
	public double sy;       // Condiciones de diseño
	public double sfat;
	public double su;
	public double sf;
	public double b;
	public double dkth;
	public double f;        // frecuencia
	public double D;  // espaciado mínimo entre granos

	public double alfa1, alfa2, zpaso;  // parámetros de coeficientes de la función peso

	public Paris(string path)
	{
		leeDatosIni(path);
		alfa1 = 90;
		alfa2 = 90;
		zpaso = 0;
	}

	// devuelve la función peso para una grieta de longitud a tomada en el borde libre
	public double func_peso(double s, double a, double ds)
	{
		double k = System.Math.Pow(a/w,2) * 17.1844 + System.Math.Pow(a/w,6) * 8.7822 + 0.6147;
		double g = System.Math.Pow(a/w,2) * 3.2889 + System.Math.Pow(a/w,6) * 70.0444 + 0.2502;
		// The weight function has 1/sqrt(s), so s at or near zero is moved to a tenth of the step
		// ds to keep the value finite.
		if (s <= 1e-16) { s = ds*0.1; }
		s = FConv(s);
		a = FConv(a);
       		double x = s/a;
		// Evaluates (1 + k·x + g·x²)/sqrt(s) in Horner form with x = s/a, both converted by FConv
		// first.
		double y = (( x*g + k )*x + 1)/System.Math.Sqrt(s);
		return y;
	}

	// Funcion de conversión de coordenadas curvilíneas a cartesianas (en elemento bidimensional)
	public double FConv(double z)
	{
		double x;
		// Two straight segments: up to zpaso the crack runs at alfa1 degrees, beyond it at alfa2;
		// the second segment's length is added to the first's full length t3. With alfa1 = alfa2 =
		// 90 the sine is 1 and x equals z.
		if( z <= zpaso ) {
			double t1 = alfa1*Math.PI/180;
			x = z/System.Math.Sin(t1);
		} else {
			double t2 = alfa2*Math.PI/180;
			double t3 = zpaso/System.Math.Sin(alfa1*Math.PI/180);
			x = (z-zpaso)/Math.Sin(t2) + t3;
		}
		return x;
	}

	public double FConv2(double z)
	{
		double y;
		if( z <= zpaso ) {
			y = System.Math.Sqrt(System.Math.Pow(FConv(z),2) - System.Math.Pow(z,2));
		} else {
			// Offset reached at the end of the first segment, added so the second segment
			// continues from it.
			double k = System.Math.Sqrt(System.Math.Pow(System.Math.Sin(alfa1*Math.PI/180),-2) - 1)*zpaso;
			double dz = z-zpaso;
			double x = dz/System.Math.Sin(alfa2*Math.PI/180);
			y = System.Math.Sqrt(System.Math.Pow(x,2) - System.Math.Pow(dz,2)) + k;
		}

		return y;
	}

	public void set_grieta(double p1, double p2, double p3)
	{
		alfa1 = p1;
		alfa2 = p2;
		zpaso = p3;
	}

	// ley de Paris, densidad de propagación de grieta (mm/vuelta)
	public double ley01(double c, double n, double ki)
	{
		// Growth per cycle da/dN = c·ΔK^n.
		return System.Math.Pow(ki,n)*c;
	}

    // integral por el método de los trapecios (para un vector de nx puntos)
    public unsafe double integral(double* x, double* y, int nx)
	{
		double area = 0;
	    for (int j = 0; j < nx - 1; j++)
	    {
	        // Trapezoid rule; needs nx ≥ 2 to add anything, otherwise returns 0. Points need not
	        // be evenly spaced.
	        area = (x[j+1] - x[j]) * (y[j] + y[j+1]) * 0.5 + area;
	    }
	    return area;
	}

	// factor de intensidad de tensiones (MPa m^0.5) para una grieta de profundidad ak, por la función peso
	public unsafe double FIT(double ak, int state)
	{
		int np = 100;
		double ds = ak/(np-1);
		double* s = stackalloc double[np];
		double* y = stackalloc double[np];
		// s va del fondo de la grieta (s = 0) a la superficie (s = ak)
		for (int j = 0; j < np; j++)
		{
			s[j] = j*ds;
			y[j] = tensionGrieta(s[j], ak, state)*func_peso(s[j], ak, ds);
		}
		return System.Math.Sqrt(2/Math.PI)*integral(s, y, np)*1e-6;
	}

	// vida de propagación (ciclos) desde la profundidad a[k] hasta a[ne-1]
	public unsafe double calculaVida(double* a, double* fit, int k, ProgressBar pb, int ne)
	{
		double* l = stackalloc double[ne];
		double* y = stackalloc double[ne];
		for (int i = k; i < ne; i++)
		{
			l[i] = FConv(a[i]);
			y[i] = 1/ley01(c, n, fit[i]);
		}
		pb.PerformStep();
		return integral(l+k, y+k, ne-k);
	}

	// calcula tensiones xx tomando i=dk
	public double tensionGrieta(double sk, double ak, int state)
	{
		double sx2=0, sy2=0, txy2=0;
		double dk = ak-sk;

		tens.calculaRadio();
		tens.xa = 1 - FConv2(dk)/tens.a;
		tens.ya = 0;
		// Depth along the crack is passed normalised by tens.a, which is set by calculaRadio just
		// above, so that call must come first.
		tens.za = dk/tens.a;
		// Elemento sobre el borde en la coordenada zeta
		if(state == 1) {
			tens.calculaTensiones1();
			double sx1 = tens.sx;
			double sy1 = tens.sy;
			double txy1 = tens.txy;
			tens.calculaTensiones2();
			double sx0 = tens.sx;
			double sy0 = tens.sy;
			double txy0 = tens.txy;
			tens.calculaTensiones4();
			double sx4 = tens.sx;
			double sy4 = tens.sy;
			double txy4 = tens.txy;
			// Combines three load cases: the first two are added and the third subtracted.
			sx2 = sx1 + sx0 - sx4;
			sy2 = sy1 + sy0 - sy4;
			txy2 = txy1 + txy0 - txy4;
		}
		if(state == -1) {
			// For the reversed load the signs of Q and sa are flipped only for these three calls
			// and restored afterwards; the restore must stay, since tens is shared by later calls.
			tens.Q = -tens.Q;
			tens.sa = -tens.sa;
			tens.calculaTensiones1();
			double sx1 = tens.sx;
			double sy1 = tens.sy;
			double txy1 = tens.txy;
			tens.calculaTensiones2();
			double sx0 = tens.sx;
			double sy0 = tens.sy;
			double txy0 = tens.txy;
			tens.calculaTensiones4();
			double sx4 = tens.sx;
			double sy4 = tens.sy;
			double txy4 = tens.txy;
			sx2 = sx1 + sx0 - sx4;
			sy2 = sy1 + sy0 - sy4;
			txy2 = txy1 + txy0 - txy4;
			tens.Q = -tens.Q;
			tens.sa = -tens.sa;
		}

		// calculamos angulo correspondiente al plano de la grieta
		double angulogrieta;
		// Crack plane angle comes from the segment holding dk; at 90 degrees the angle is zero and
		// the projection reduces to sx2.
		if(dk < zpaso) {
			angulogrieta = (90 - alfa1)*(-Math.PI/180);
		} else {
			angulogrieta = (90 - alfa2)*(-Math.PI/180);
		}
		// devolvemos la tension proyectada usando la fórmula de Mohr
		return System.Math.Pow(System.Math.Sin(angulogrieta),2)*sy2 + System.Math.Pow(System.Math.Cos(angulogrieta),2)*sx2 + System.Math.Sin(angulogrieta)*System.Math.Cos(angulogrieta)*txy2*2;
	}

	public void leeDatosIni(string path)
	{
		string sLine;
		FileStream fs = new FileStream(path, FileMode.Open);
		StreamReader sr = new StreamReader(fs);
		System.Collections.ArrayList myAL = new System.Collections.ArrayList();
		string s_dup = ":";
				
		sLine = sr.ReadLine();

		while (sLine != null) {     // leemos todas las líneas de interés
			// When a line has no colon IndexOf returns -1 and Substring(0) keeps the whole line,
			// so every line, even a header, still takes one slot in the list.
			int n = sLine.IndexOf(s_dup);
			sLine = sLine.Substring(n+1);
			myAL.Add(sLine);
			sLine = sr.ReadLine();
		}

		sr.Close();
		this.colocaDatosIni( myAL );
	}

	// de los valores en la ListaDatos se extraen los relevantes y se asignan en Paris y en Tensiones
	public void colocaDatosIni(System.Collections.IEnumerable ListaDatos)
	{
		System.Collections.IEnumerator myEnumerator = ListaDatos.GetEnumerator();
		// The file is read strictly by position: one skip here for the title line plus the
		// MoveNext below must land on R; inserting or removing any line in the settings file
		// shifts every later value.
		myEnumerator.MoveNext();	// Titulo
		myEnumerator.MoveNext();	
		//Parámetros de simulación
		tens = new Tensiones();
		tens.R = Double.Parse(myEnumerator.Current.ToString());
		myEnumerator.MoveNext();
		tens.E = Double.Parse(myEnumerator.Current.ToString());
		myEnumerator.MoveNext();
		tens.nu = Double.Parse(myEnumerator.Current.ToString());
		myEnumerator.MoveNext();
		tens.mu = Double.Parse(myEnumerator.Current.ToString());
		myEnumerator.MoveNext();
		tens.P = Double.Parse(myEnumerator.Current.ToString());
		myEnumerator.MoveNext();
		tens.Q = Double.Parse(myEnumerator.Current.ToString());
		myEnumerator.MoveNext();
		tens.sa = Double.Parse(myEnumerator.Current.ToString());
		myEnumerator.MoveNext();
		//Factor de intensidad de tensiones aproximado
		myEnumerator.MoveNext();
		myEnumerator.MoveNext();
		myEnumerator.MoveNext();
		myEnumerator.MoveNext();
		myEnumerator.MoveNext(); 
		myEnumerator.MoveNext(); 
		//Condiciones de diseño
		sy = Double.Parse(myEnumerator.Current.ToString());
		myEnumerator.MoveNext();
		su = Double.Parse(myEnumerator.Current.ToString());
		myEnumerator.MoveNext();
		sfat = Double.Parse(myEnumerator.Current.ToString());
		myEnumerator.MoveNext();
		sf = Double.Parse(myEnumerator.Current.ToString());
		myEnumerator.MoveNext();
		b = Double.Parse(myEnumerator.Current.ToString());
		myEnumerator.MoveNext();
		c = Double.Parse(myEnumerator.Current.ToString());
		myEnumerator.MoveNext();
		n = Double.Parse(myEnumerator.Current.ToString());
		myEnumerator.MoveNext();
		dkth = Double.Parse(myEnumerator.Current.ToString());
		myEnumerator.MoveNext();
		f = Double.Parse(myEnumerator.Current.ToString());
		myEnumerator.MoveNext();
		D = Double.Parse(myEnumerator.Current.ToString());
		myEnumerator.MoveNext();  
	}

	// función para corregir el valor de Ki
	public double correccionKi(double ak)
	{
		double x = ak/tens.a;
		double resta;

		// consculamos A
		double A;
		// A follows a quadratic fit up to x = 3.8714 and is constant at 0.9322 beyond; the
		// quadratic at 3.8714 gives about 0.9322, so the two branches meet.
		if (x <= 3.8714)
		{
			A = (((x*(-0.0276) + 0.2137)*x) + 0.5185);		// cálculo de A para a<Ri
		}
		else
		{			
			A = 0.9322;					// cálculo de A para a>=Ri
		}

		// métodos de la media aritmética y geométrica
		double r = 1 - System.Math.Pow(A,2);
		double b = System.Math.Sqrt(1-r),c = 1;
		double c2 = r;
		int it = 0;
		do
		{
			double bc = (b+c)*(0.5);
			double bc2 = System.Math.Sqrt(b*c);
			double r4 = (c-b)*(0.5);
			it++;
			resta = System.Math.Pow(2,it)*((r4)*(r4));
			c2 = resta+ c2;
			c = bc;
			b = bc2;
		}while(Math.Abs(resta)>0.000000000000001);
		double t = 1-(c2*(0.5));

		return Math.PI/(2*c)*t;
	}

	// arrays de resultados
	public unsafe void escribeResultados(double *x, double *y1, double *y2, double *y3, double *y4, int n)
	{
		// Instance of the SaveDialog
			SaveFileDialog SaveDialog = new SaveFileDialog();

			// Set the title bar name
			SaveDialog.Filter = "Fichero xls (*.xls)|*.xls|Fichero txt (*.txt)|*.txt|Cualquier extensión (*.*)|*.*";
			SaveDialog.FilterIndex = 1;
			SaveDialog.Title = "Guardar resultados como";
			SaveDialog.RestoreDirectory = true;

			// Check for the clicked event
			if(SaveDialog.ShowDialog() == DialogResult.OK)
			{
				if( SaveDialog.FileName != null )
				{
					// Create a new file and write the lines to it.
					StreamWriter Output = new StreamWriter(new FileStream(SaveDialog.FileName.ToString(), FileMode.Create));
					Output.WriteLine("ak\tki_max_k\tki_min_k\tphi\tdki_k");
					if(0 < n)
					{
	 					for(int i = 0; i < n; i++)
	 					{
	 						Output.Write(x[i].ToString());
	 						Output.Write("\t");
	 						Output.Write(y1[i].ToString());
	 						Output.Write("\t");
	 						Output.Write(y2[i].ToString());
	 						Output.Write("\t");
	 						Output.Write(y3[i].ToString());
	 						Output.Write("\t");
	 						Output.Write(y4[i].ToString());
	 						// Each row ends with a tab before the line break, giving an empty
	 						// trailing column.
	 						Output.WriteLine("\t");
	 					}
	 				}

					Output.Close();
				}
			}
			return;
	}

        // calcula el vector de paso de longitud de grieta
        public double vectorLongitud(double a0, double af, int k, int ne)
        {
            double da;
    		// Step is 0.2% of tens.a for the first 500 steps, then ten times larger; a0, af and ne
    		// do not take part.
    		if(k < 501)
            {
                da = tens.a*0.002;
            }
    		else
            {
    	    	da = tens.a*0.02; // con un vector de 500 posiciones
            }
    	    return da;
        }

    public void __dtor()
    {
        GC.SuppressFinalize(this);
    }
}
