/*
 * Starts the program: Main gives WinMain null handles and a pointer to a single zero byte, and
 * WinMain shows two forms one after the other.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using pfc_002;
using System.Windows.Forms;
using System.Threading;

class Module
{
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    extern public unsafe static void* @new(uint p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    extern public unsafe static uint _WinMainCRTStartup();

    [SpecialName]
    public unsafe static Fichero* bs(Fichero* a)
    {
        // Returns the pointer it receives unchanged; bt below does nothing with its argument.
        return a;
    }

    public unsafe static void bt(Fichero* a)
    {

        return;
    }

    [STAThread]
    public unsafe static void Main()
    {
        sbyte vacio = 0;
        WinMain(null, null, &vacio, 0);
    }

    public unsafe static int WinMain(HINSTANCE__* hInstance, HINSTANCE__* hPrevInstance, sbyte* lpCmdLine, int nCmdShow)
    {
        // Application.Run blocks until its form closes, so FormInicial opens only after
        // FormImagen01 is closed.
        Application.Run(new FormImagen01());
        Application.Run(new FormInicial());
        return 0;
    }


    /// <summary>
    /// Returns Math.Abs of its argument.
    /// </summary>
    public static double abs(double _X)
    {
        return Math.Abs(_X);
    }

}
