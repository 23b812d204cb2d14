// Stand-in for the web page and the Silverlight plug-in that host Prilevo: the xap is ClientBin/Prilevo.xap under this
// program's folder, as on Prilevo's site, and each line of standard input is typed into the focused box with Enter.
using System;
using System.IO;
using System.Windows;

PluginHost.Start(typeof(Prilevo.App), new Uri(Path.Combine(AppContext.BaseDirectory, "ClientBin", "Prilevo.xap")));
for (string line; (line = Console.ReadLine()) != null;)
    PluginHost.Type(line);
PluginHost.Stop();
