using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;

// CLASE KitaTaka
// Esta clase unirá las clases tens(cálculo tensiones y Ki)
// y ley_paris(para cracktip). Además se calculará el FIT(función aproximada de
// peso) y se le aplicarán correcciones debido al paso intermedio en las probetas
// y a la posición del ángulo de entallamiento de la probeta.
public class KitaTaka2
{
	public double w; // Anchura aleta
	public Tensiones tens;	// Tensiones y Ki
	public double c;	// parámetro ley paris
	public double n;	// parámetro ley paris
	public double sy;	// tension de fluencia
	public double sfat; // tensión de fatiga
	public double su;	// tensión última
	public double sf;	// tensión de falla
	public double b;	//anchura nominal probeta
	public double f;	//Espesor lámina
	public double D; // Espesor total probeta
	public double alfa1;	// ángulo de la probeta respecto a la vertical antes del paso intermedio
	public double alfa2;	// ángulo de la probeta respecto a la vertical después del pasoi intermedio
	public double zpaso;	// altura paso intermedio
	public double dkth; // incremento umbral de Ki
	public double a0;	// longitud inicial grieta, desde el fondo de la entalla

	// Este es el constructor de KitaTaka
	public KitaTaka2(string path)
	{
		// Leemos los datos de entrada del fichero
		this.leeDatosIni(path);	

		// These are set after the file is read, so every instance starts with both angles at 90°
		// and no intermediate step. FConv then returns z unchanged.
		alfa1 = 90.0;
		alfa2 = 90.0;
		zpaso = 0.0;
	}
	//---------------------------------------------------------------
	// Este método calcula el factor de peso en el centro de la probeta(s) para la longitud (a-sk) de la grieta
	// La función en si es válida sólo cuando la longitud de grieta (a-sk)->0
	public double func_peso(double s, double a, double ds)
	{
		double a2, g, dkk;
		// Depends only on a/w, so w must be nonzero. Example: a/w = 0.5 gives dkk ≈ 5.049.
		dkk = (Math.Pow((a/this.w),2.0)*17.1844 + Math.Pow((a/this.w),6.0)*8.7822 + 0.6147);
		g = (Math.Pow((a/this.w),2.0)*3.2889 + Math.Pow( (a/this.w),6.0)*70.0444 + 0.2502);

		// Arreglo para (s=0) y altera mínimamente lo calculado.
		if(s <= 1e-16)
		{
			s=ds*0.1;
		}

		a2 = s/a;
		return((1/Math.Sqrt(s))*((a2*g+dkk)*a2+1));	
	}
	//---------------------fin de método----------------------
	//Este método calcula la posición corregida(respecto al paso intermedio) de un punto de la
	//probeta respecto del inicio de la grieta(fondo de entalla)
	public double FConv(double z)
	{
		double ln;
		// Above zpaso, the length below the step (via alfa1) is added to the rest (via alfa2).
		// Example: zpaso = 2, alfa1 = 90, alfa2 = 30, z = 3 gives 4.
		if(z <= zpaso)
		{
			double angulo = alfa1*(Math.PI/180);
			ln = z/Math.Sin(angulo);
		}
		else
		{
			double angulo2 = alfa2*(Math.PI/180);
			double angulo1 = alfa1*(Math.PI/180);
			double sw = zpaso/Math.Sin(angulo1);
			ln = (z-zpaso)/Math.Sin(angulo2)+sw;
		}
		return(ln);
	}
	//---------------------fin de método----------------------
	// Este método calcula el paso desde Ki utilizando la Ley Paris
	public double ley01(double c, double n, double ki)
	{
		return( Math.Pow(ki,n)*c	);
	}
	//------------------------fin de método-------------------|
	// Realiza la integral de la función "y", para todos los valores "x" entre sus extrimos
	public unsafe double integral(double* x, double* y, int nx)
	{
		double* py;
		int j;
		double resInt=0;
		
		// Trapezoidal rule: py+(x-y) is x[j+1]. Both arrays need nx elements. When nx <= 1, the
		// result is 0.
		py=y+1;
		for(j=0; j<(nx-1); j++)
		{
			resInt=(*(py+(x-y))-*(x+j))*((*(py-1))
				+(*py))*0.5+resInt;
			py++;
		}

		return(resInt);
	}
	//---------------------fin de método----------------------
	public double tensionGrieta(double sk, double ak, int state)
	{
		double sg_yy;
		tens.calculaRadio();
		// centraremos la aleta en 1,0,la grieta a lo largo del eje y, dejando 
		// una distancia (a-sk) para que sea cero en la superficie lateral de 
		// la grieta.
		tens.xa=1.0;
		tens.ya=0.0;
		tens.za=(ak-sk)/tens.a;
		sg_yy=0.0;

		// Calculo las tensiones en el punto (xa,ya,za)
		// Cuando state = 1 se aplica la tensión en la superficie usual
		// Cuando state = -1 se aplica la misma tensión de superficie pero invertida.
		// De este modo, en la compresión solo se tendrán las tensiones debidas al emparejamiento de las superficies de la grieta
		// dispuestas por una carga de sentido contrario al usual
		if( state==1){
			tens.calculaTensiones1();
			sg_yy=tens.sx;
			
			//Sumamos la aportada por las tracciones sobre la aleta
			tens.calculaTensiones2();
			sg_yy=tens.sx+sg_yy;

			//Le restamos la producida por la tracción interna de la grieta
			tens.calculaTensiones4();
			sg_yy=sg_yy-tens.sx;

		}
		else if( state==-1 ){
			// Loads are negated on the shared object and restored afterwards so later calls see
			// the original signs. Other state values return 0.
			tens.Q=-tens.Q;
			tens.sa=-tens.sa;
			tens.calculaTensiones1();
			sg_yy=tens.sx;
			tens.calculaTensiones2();
			sg_yy=tens.sx+sg_yy;
			tens.calculaTensiones4();
			sg_yy=sg_yy-tens.sx;
			tens.Q=-tens.Q;
			tens.sa=-tens.sa;
		}
		return sg_yy;
	}
	//---------------------fin de método----------------------
	// Este método lee los datos del fichero de entrada
	public void leeDatosIni(string path)
	{
		string linea;
		string busqueda = ":";
		StreamReader mySr =new StreamReader(new FileStream(path, FileMode.Open));
		ArrayList ListaDatos = new ArrayList();

		linea = mySr.ReadLine();
		while(linea!=null)
		{
			// Text after the first ':' is kept. Without a ':', the whole line stays.
			linea = linea.Substring(linea.IndexOf(busqueda)+1);
			ListaDatos.Add(linea);
			linea = mySr.ReadLine();
		}
		mySr.Close();
		this.colocaDatosIni(ListaDatos);
			
	}
	//---------------------fin de método----------------------
	// Este método coloca los datos de entrada en sus correspondientes variables
	public void colocaDatosIni(IEnumerable ListaDatos)
	{
		// Positional read: title, then R..sa on lines 2–8, lines 9–14 skipped, then sy..D on lines
		// 15–24. The order in the file must match.
		IEnumerator myEnum = ListaDatos.GetEnumerator();
		
		myEnum.MoveNext();
		//Título

		myEnum.MoveNext();
		//D_probeta:
		tens = new Tensiones();
		tens.R=double.Parse(myEnum.Current.ToString());	// diámetro de la probeta
		myEnum.MoveNext();	// módulo de Young
		tens.E=double.Parse(myEnum.Current.ToString());
		myEnum.MoveNext();	// módulo de Poisson
		tens.nu=double.Parse(myEnum.Current.ToString());
		myEnum.MoveNext();	// módulo de cizalladura
		tens.mu=double.Parse(myEnum.Current.ToString());
		myEnum.MoveNext();	// carga P
		tens.P=double.Parse(myEnum.Current.ToString());
		myEnum.MoveNext();	// carga Q
		tens.Q=double.Parse(myEnum.Current.ToString());
		myEnum.MoveNext();	// carga sa
		tens.sa=double.Parse(myEnum.Current.ToString());
		myEnum.MoveNext();
		//fecha
		myEnum.MoveNext();
		//frecueencia
		myEnum.MoveNext();
		//lym
		myEnum.MoveNext();
		//Autor:
		myEnum.MoveNext();
		//IPC-TUC:
		myEnum.MoveNext();
		//Entallando
		myEnum.MoveNext();
		// Tensión de fluencia(sy)
		sy=double.Parse(myEnum.Current.ToString());	

		myEnum.MoveNext();
		// Tensión última(su)
		su=double.Parse(myEnum.Current.ToString());
		
		myEnum.MoveNext();
		// Tensión de fatiga(sfat)
		sfat=double.Parse(myEnum.Current.ToString());

		myEnum.MoveNext();
		// Tensión de falla(sf)
		sf=double.Parse(myEnum.Current.ToString());

		myEnum.MoveNext();
		// Anchura nominal(b)
		b=double.Parse(myEnum.Current.ToString());

		myEnum.MoveNext();
		// Constante c de la Ley Paris
		c=double.Parse(myEnum.Current.ToString());

		myEnum.MoveNext();
		// Constante n de la Ley Paris
		n=double.Parse(myEnum.Current.ToString());

		myEnum.MoveNext();
		// Umbral de Ki
		dkth=double.Parse(myEnum.Current.ToString());

		myEnum.MoveNext();
		// Espesor de la lámina
		f=double.Parse(myEnum.Current.ToString());

		myEnum.MoveNext();
		// Espesor total de la probeta
		D=double.Parse(myEnum.Current.ToString());

		myEnum.MoveNext();

	}
	//---------------------fin de método----------------------
	// En este método toda la función Ki(1/2-limite_elástico)^g se modifica para tener menor error
	public double correccionKi(double ak)
	{
		double k, k1, m, a, b, g;
		int n;
		double dif, m1, bi;
		double kk;

		m=ak/tens.a;
		// Both branches meet at 0.9322 when m = 3.8714.
		if(m <= 3.8714)
		{
			bi=(0.2137-m*0.0276)*m+0.5185;
		}
		else
		{
			bi=0.9322;
		}
		m1=1-Math.Pow(bi,2.0);

		b=1.0;
		a=Math.Sqrt(1-m1);
		kk=m1;


		n=0;
		// AGM of 1 and bi. It stops when the added term drops below 1e-15. kk accumulates the sum
		// needed for E.
		do
		{
			k=(a+b)/2;
			
			g=Math.Sqrt(a*b);

			dif=(b-a)/2;
			n=n+1;
			k1=Math.Pow(2.0,n)*dif*dif;
			kk=k1+kk;//Cálculo de K(m)

			b=k;
			a=g;
		}while((Math.Abs(k1)>0.000000000000001));
		// π/(2·AGM) gives K(m1), and the factor (1 - kk/2) turns it into E(m1).
		return(Math.PI/(k*2)*(1-(kk/2)));
	}
	//---------------------fin de método----------------------
	public unsafe void escribeResultados(double* x, double* y1, int n)
	{
		SaveFileDialog resultados = new SaveFileDialog();

		resultados.Filter = "Fichero xls (*.xls)|*.xls|Fichero txt (*.txt)|*.txt|Cualquier extensión (*.*)|*.*" ;
		resultados.FilterIndex = 1;
		resultados.Title = "Guardar resultados como";
		resultados.RestoreDirectory = true;
		if(resultados.ShowDialog() == System.Windows.Forms.DialogResult.OK)
		{
				if(resultados.FileName != null)
				{
					// Overwrites an existing file. x and y1 each need n elements.
					StreamWriter fsalida= new StreamWriter(new FileStream(resultados.FileName.ToString(), FileMode.Create));
					fsalida.WriteLine("ak\tki_max_k");
					int j;
					double* py=y1;
					for(j=0; j<n; j++)
					{
						string datos=(*(x+j)).ToString();
						fsalida.Write(datos);
						fsalida.Write("\t");
						datos=(*py).ToString();
						fsalida.Write(datos);
						fsalida.WriteLine("");
						py++;
					}
					fsalida.Close();
				}
			}

	}
	//--------------------fin de método---------------------------
	public void calcula_a0(){
		double epsilon;
		epsilon = dkth/sfat;
		// Example: dkth = 5 and sfat = 250 give a0 ≈ 1.27e-4.
		a0=Math.Pow(epsilon,2)/Math.PI;
	}
	//-------------------método calcula el paso de Kita-Taka-----------------
	public double vectorLongitud(double a0, double af, int k, int ne)
	{
		double step;
		if(k<501)
		{
			// 0.2% of tens.a up to step 500, then 2%.
			step = tens.a*0.002;
		}else
		{
			step = tens.a*0.02;
		}
		return(step);
	}
}
