// Vida (en ciclos) en cada una de las ne profundidades de grieta: FormMixto.ni y FormMixto.np.
public class ai
{
	public double[] vida;

	public ai(int ne)
	{
		vida = new double[ne];
	}

	public double this[int k]
	{
		get { return vida[k]; }
		set { vida[k] = value; }
	}
}
