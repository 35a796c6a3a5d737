// The start: the host loads the menu and plays the commands typed on standard input.
Host.Start ("menu");
for (string line; (line = System.Console.ReadLine ()) != null;) Host.Do (line);
