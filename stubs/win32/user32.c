/* Stand-in for the two user32 calls the borderless forms make to let a window be dragged. There
 * is no Windows window manager here; the host's window manager moves windows, so both calls do
 * nothing and report what Windows reports when nothing is to be done. */
int ReleaseCapture(void)
{
    return 1;
}

int SendMessage(void *hwnd, int msg, int wparam, int lparam)
{
    (void)hwnd; (void)msg; (void)wparam; (void)lparam;
    return 0;
}
