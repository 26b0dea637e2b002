/*
 * Reads material, load and crack-growth inputs from a colon-separated text file into its own
 * fields and into a Tensiones instance, then supplies the numeric pieces of a crack-growth
 * calculation: a weight function, a stress sampler at a crack depth, a power-law growth rate,
 * trapezoidal integration, an elliptic-integral correction and a step-size rule. Construction must
 * come first, since tens exists only after parsing. Results go to a tab-separated file chosen in a
 * save dialog.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.IO;
		
public unsafe class KitaTaka4 
{
	public double w=0;	
	public Tensiones tens;
	
	public double c = 0;

	public double n = 0;

	public double sy = 0;

	public double sfat = 0;

	public double su = 0;

	public double sf = 0;

	public double b =0;

	public double f=0;

	public double D =0;

	/// <summary>
	/// Angles in degrees of the two crack segments used by FConv; the constructor sets both to 90
	/// after parsing, so the file never supplies them.
	/// </summary>
	public double alfa1;
	public double alfa2;

	public double zpaso=0;
	public double dkth=0;
	public double a0=0;

	public KitaTaka4(String path)
	{				
		// Parsing runs first because it creates tens.
		leeDatosIni(path);
		alfa1=90;
		alfa2=90;
		zpaso=0;
	}

	public double func_peso(double s, double a, double ds)
	{
		double q,x,kw;
		// kw and x become the linear and quadratic coefficients in s/a, so w must be nonzero
		// before this is called.
		kw= Math.Pow((a/w),2)*17.1844+Math.Pow((a/w),6)*8.7822+0.6147;
			
		x=Math.Pow((a/w),2)*3.2889+Math.Pow((a/w),6)*70.0444+0.2502;
		
		// A zero or negative s becomes a tenth of ds so 1/Math.Sqrt(s) stays finite at the tip.
		if (s <= 1e-16) s=ds*0.1;
		q = s/a;
		return (1/Math.Sqrt(s))*(((q)*x+kw)*q+1);
	}


	public double FConv(double z)
	{
		double r_actual;

		double alphar1 = alfa1 * Math.PI/180;

		// Example: alfa1=30, zpaso=1, alfa2=90, z=2 gives zconv=1/0.5=2 and r_actual=(2-1)/1+2=3;
		// with both angles at 90 the result equals z.
		if (z<=zpaso)
		{					
			r_actual = z/Math.Sin(alphar1);				
		}
		else
		{									
			double alphar2 = alfa2 * Math.PI/180;

			double zconv = zpaso/Math.Sin(alfa1*(Math.PI/180));
			r_actual = (z - zpaso)/Math.Sin(alphar2) + zconv;
		}

		return r_actual;
	}

	public double ley01(double c, double n, double ki)
	{
		double IncGrieta;
		IncGrieta = Math.Pow(ki,n)*c;				
		return IncGrieta;
	}		

	unsafe public double integral (double* x, double* y, int nx)
	{
		double* x_y;
		int i;
			
		double result = 0;
		// x_y starts at y[1], so x_y[-1] is y[i]. Example: x={0,1,2}, y={0,2,2} gives 1+2=3; nx
		// below 2 returns 0.
		for(i=0, x_y=y+1; i<nx-1; i++, x_y++)
		{
			result += (x[i+1]-x[i])*
				(x_y[-1]+(*x_y))/2;
		}

		return result;
	}

	public double tensionGrieta(double sk, double ak, int state)
	{
		// tens.a is read below only after calculaRadio has run.
		tens.calculaRadio();
		tens.xa = 1;
		tens.ya = 0;
		tens.za = (ak-sk)/tens.a;
		// The result is sx from calculaTensiones1 plus calculaTensiones2 minus calculaTensiones4;
		// a state other than 1 or -1 returns 0.
		double max_sx=0;
		if (state == 1)
		{
			tens.calculaTensiones1();
			max_sx= tens.sx;
			tens.calculaTensiones2();
			max_sx = tens.sx+max_sx;
			tens.calculaTensiones4();
			max_sx=max_sx-tens.sx;
		}
		else if (state == -1)
		{				
			// Q and sa are negated for this pass and restored afterwards, leaving tens unchanged.
			tens.Q = -tens.Q;
			tens.sa = -tens.sa;
			tens.calculaTensiones1();
			max_sx= tens.sx;
			tens.calculaTensiones2();
			max_sx = tens.sx+max_sx;
			tens.calculaTensiones4();
			max_sx=max_sx-tens.sx;
			
			tens.Q = -tens.Q;
			tens.sa = -tens.sa;
		}

		return max_sx;
	}

	public void leeDatosIni(String path)
	{
		FileStream f = new FileStream(path,FileMode.Open);

		StreamReader sr = new StreamReader(f); 
		ArrayList ListaDatos = new ArrayList(); 
		string intervalo = ":";
		string line;
		line=sr.ReadLine();
		if(line!=null)
		{
			do
			{
				// A line without a colon is kept whole, since IndexOf returns -1.
				line=line.Substring(line.IndexOf(intervalo)+1);
				ListaDatos.Add(line);
				line=sr.ReadLine();
			}while(line!=null);
		}
		sr.Close();
		colocaDatosIni(ListaDatos);
	}

	public void colocaDatosIni (IEnumerable ListaDatos)
	{		
		IEnumerator LD=ListaDatos.GetEnumerator();
		// The first entry is skipped, so R is the second; the six calls after sa skip entries 9 to
		// 14. With fewer entries, Current throws.
		LD.MoveNext();
		LD.MoveNext();
		tens=new Tensiones();
		tens.R=double.Parse(LD.Current.ToString());

		LD.MoveNext();		
		tens.E=double.Parse(LD.Current.ToString());
		
		LD.MoveNext();		
		tens.nu=double.Parse(LD.Current.ToString());

		LD.MoveNext();		
		tens.mu=double.Parse(LD.Current.ToString());

		LD.MoveNext();		
		tens.P=double.Parse(LD.Current.ToString());

		LD.MoveNext();		
		tens.Q=double.Parse(LD.Current.ToString());

		LD.MoveNext();		
		tens.sa=double.Parse(LD.Current.ToString());

		LD.MoveNext();		
		LD.MoveNext();		
		LD.MoveNext();		
		LD.MoveNext();		
		LD.MoveNext();		
		LD.MoveNext();
		
		LD.MoveNext();		
		sy=double.Parse(LD.Current.ToString());

		LD.MoveNext();		
		su=double.Parse(LD.Current.ToString());

		LD.MoveNext();		
		sfat=double.Parse(LD.Current.ToString());

		LD.MoveNext();		
		sf=double.Parse(LD.Current.ToString());

		LD.MoveNext();		
		b=double.Parse(LD.Current.ToString());

		LD.MoveNext();		
		c=double.Parse(LD.Current.ToString());

		LD.MoveNext();				
		n=double.Parse(LD.Current.ToString());
		
		LD.MoveNext();
		dkth=double.Parse(LD.Current.ToString());

		LD.MoveNext();		
		f=double.Parse(LD.Current.ToString());

		LD.MoveNext();		
		D=double.Parse(LD.Current.ToString());

		LD.MoveNext();		
	}

	public double correccionKi(double ak) 
	{
		double aa = ak/tens.a;

		double psi1;

		// The quadratic reaches 0.9322 at aa=3.8714, so the cap joins it continuously.
		if(aa<=3.8714)
				psi1=(0.2137-aa*0.0276)*aa +0.5185;
			else
				psi1=0.9322;
				
		// kahap is k² = 1-psi1², so anm starts at psi1.
		double kahap = 1-(Math.Pow(psi1,2));

		double mcam=1,anm=Math.Sqrt(1-kahap);
								
		mcam=1;
		double cm = kahap, csuma;
				
		int en=0;

		double wn1;				
		// Arithmetic-geometric mean: cm gathers k² plus 2^n·c_n², and π/(2·AGM)·(1-cm/2) is the
		// complete elliptic integral E(k). It stops when a term is at most 1e-15.
		while(true)		
		{            	
			
			wn1 = (anm+mcam)/2;
			double wm1 = Math.Sqrt(anm*mcam);
			csuma = (mcam-anm)/2;
			en++;
			double eps = Math.Pow(2, en)*Math.Pow(csuma,2);
			cm = eps + cm;
			if (Math.Abs(eps)<= 1*10e-16)
			{
				break;
			}
			mcam = wn1;
			anm = wm1;
		}					

		return (Math.PI/(wn1*2)*(1-cm*0.5));	
	}	

	unsafe public void escribeResultados(double* x, double* y1, int n)
	{				
		// --- Output ---
		SaveFileDialog sf = new SaveFileDialog();

		sf.Filter = "Fichero xls (*.xls)|*.xls|Fichero txt (*.txt)|*.txt|Cualquier extensión (*.*)|*.*" ;
		sf.FilterIndex = 1;
		sf.Title = "Guardar resultados como";
		sf.RestoreDirectory = true;
				
		// Se muestra el cuadro de dialogo y se comprueba la respuesta.
		if (sf.ShowDialog() == DialogResult.OK)		// Aceptado.
		{ 
			// Se abre el fichero como escritura.
			if (sf.FileName != null)
			{
				StreamWriter m_streamWriter;
				// FileMode.Create overwrites any existing file; columns are tab-separated whatever
				// the extension.
				m_streamWriter = new StreamWriter(new FileStream(sf.FileName.ToString(), FileMode.Create));
				
				m_streamWriter.WriteLine("ak\tki_max_k");				
				for(int i = 0; i<n; i++)
				{						
					double z = *(x+i);
					m_streamWriter.Write(z.ToString());
					m_streamWriter.Write("\t");

					double y6 = *(y1+i);
					m_streamWriter.Write(y6.ToString());					
					
					m_streamWriter.WriteLine("");
				}				
				// Se cierra el fichero.
				m_streamWriter.Close();					
			}
		}
	}

	public void calcula_a0()
	{		
			// a0 is where sfat·√(π·a0) equals dkth; dkth=5, sfat=250 gives a0≈1.27e-4.
			double dkth_aux = dkth/sfat;
			a0 = Math.Pow(dkth_aux,2)/Math.PI;
	}
	
	public double vectorLongitud(double a0, double af, int k, int ne)
	{
		double da;
		// Steps 0 to 500 use 0.2% of tens.a, later ones 2%.
		if(k<501){
			da = tens.a*0.002;
		}else{
			da = tens.a*0.02;
		}
		return da;
	}
			
}
