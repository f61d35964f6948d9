// Stands in for the browser that loads the Silverlight plug-in: it hands TreeView.App to the plug-in,
// which reads a user's commands from standard input and shows the page on standard output.
System.Windows.Plugin.Run(new TreeView.App(), System.Console.In, System.Console.Out);
