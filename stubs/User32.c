/* Stand-in for the two calls of User32.dll that src/CSPowerPoint.cs makes, GetForegroundWindow and
   SetForegroundWindow: there is no User32.dll here. The foreground window is the handle last set.
   Built by stubs/Stubs.csproj with gcc as libUser32.so, where Mono looks for User32.dll. */
static void *foreground;

void *GetForegroundWindow(void)
{
    return foreground;
}

int SetForegroundWindow(void *hwnd)
{
    foreground = hwnd;
    return 1;
}
