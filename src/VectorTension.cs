// Vector de tensiones (tracción) sobre un plano: sus tres componentes.
public struct VectorTension
{
	public double x;
	public double y;
	public double z;
}
