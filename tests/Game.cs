// Drives the example's scene through the example's own commands, with the cross-promotion server
// stand-in running in this process on 127.0.0.1, or with nothing listening.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using Microsoft.Extensions.Hosting;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public abstract class Game
{
	static readonly string server = StartServer ();
	readonly StringWriter output = new StringWriter ();

	static string StartServer ()
	{
		var app = CrossPromoServer.Create (new[] { "--urls", "http://127.0.0.1:0" });
		app.Start ();
		return app.Urls.First ();
	}

	static string NothingListening ()
	{
		var socket = new TcpListener (IPAddress.Loopback, 0);
		socket.Start ();
		socket.Stop ();
		return "http://127.0.0.1:" + ((IPEndPoint)socket.LocalEndpoint).Port;
	}

	/// <summary>Starts the game anew, as a new process of the example would; returns what it printed.</summary>
	protected string Start (bool serverRunning)
	{
		HttpClient.DefaultProxy = new WebProxy (serverRunning ? server : NothingListening ());
		UnityEngine.Host.Reset ();
		Application.quit = false;
		MoreApps.generatedOnce = CrossPromo.generatedOnce = MoreApps.moreAppsFound = CrossPromo.presentcrossPromo = false;
		Console.SetOut (output);
		Program.Start ();
		return output.ToString ();
	}

	/// <summary>Runs one command of the example and returns what it printed.</summary>
	protected string Play (string command)
	{
		int from = output.ToString ().Length;
		Program.Command (command);
		return output.ToString ().Substring (from);
	}

	protected static bool Shows (string name) { return GameObject.Find (name); }

	protected static int Count (string text, string part) { return text.Split (part).Length - 1; }
}
