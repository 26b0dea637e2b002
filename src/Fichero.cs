// Registro de fichero del programa: Module.bs y Module.bt solo lo usan como puntero.
public struct Fichero
{
}
