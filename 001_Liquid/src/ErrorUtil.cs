/*
 * Offers two static calls that take a log message; both bodies are empty, so each returns without
 * effect.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.IO.IsolatedStorage;

public class ErrorUtil
{
    public static void SaveRunningLogToLocal(string message)
    {
    }

    public static void SaveRunningLogToLocal1(string message)
    {
    }
}
