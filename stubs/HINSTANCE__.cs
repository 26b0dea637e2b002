// Stand-in for the Windows SDK's instance-handle type HINSTANCE__ (outside code): Module.WinMain
// only takes it as a pointer, so an empty struct is all it needs.
public struct HINSTANCE__
{
}
