#:project ../src/Log.csproj

// Log in use: one callback hears every kind of message, then a debug message, a formatted warning
// and a formatted error go out. In a release build the console stays quiet and only the callback hears.
Log.LogCallback collect = message => System.Console.WriteLine("Subscriber heard: " + message);
Log.OnDebug += collect;
Log.OnWarning += collect;
Log.OnError += collect;

Log.Debug("Level loaded");
Log.WarningFormat("Hp low: {0}", 5);
Log.ErrorFormat("Save failed: {0}", "disk full");
