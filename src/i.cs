// Tipo del campo Tensiones.s, que nadie lee.
public struct i
{
}
