// Vector de tensiones (tracción) sobre un plano: sus tres componentes.
public struct d
{
	public double x;
	public double y;
	public double z;
}
