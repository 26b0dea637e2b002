// Vida (en ciclos) en cada una de las ne profundidades de grieta: FormMixto.ni y FormMixto.np.
public class Vidas
{
	public double[] vida;

	public Vidas(int ne)
	{
		vida = new double[ne];
	}

	public double this[int k]
	{
		get { return vida[k]; }
		set { vida[k] = value; }
	}
}
