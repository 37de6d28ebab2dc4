// Stand-in for the cross-promotion server that the game asks for its promotions and more apps. It
// answers from catalog.json on 127.0.0.1; the game reaches it through http_proxy, in proxy form.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

public static class CrossPromoServer
{
	const string dashboard = "/crosspromo/index.php/admin/dashboard/";

	public static void Main (string[] args) { Create (args).Run (); }

	public static WebApplication Create (string[] args)
	{
		var builder = WebApplication.CreateBuilder (args);
		builder.Logging.ClearProviders ();
		var app = builder.Build ();
		var catalog = JsonNode.Parse (File.ReadAllText (Path.Combine (AppContext.BaseDirectory, "catalog.json")));
		var apps = catalog["apps"].AsArray ().Select (a => a.AsObject ()).ToList ();
		var dialog = catalog["dialog"].AsObject ();

		// The images are served by this host too, under the name of the app they show.
		string Image (HttpRequest request, JsonObject a, string kind) => $"http://{request.Host}/crosspromo/images/{a["bundle_id"]}-{kind}.png";
		string Url (JsonObject a) => "https://play.google.com/store/apps/details?id=" + a["bundle_id"];
		Dictionary<string, object> Keyed (IEnumerable<object> items) => items.Select ((item, i) => (item, i)).ToDictionary (p => (p.i + 1).ToString (), p => p.item);

		// Promotes one of the other apps than the one that asks.
		async System.Threading.Tasks.Task<JsonObject> Other (HttpRequest request)
		{
			var form = await request.ReadFormAsync ();
			var others = apps.Where (a => (string)a["bundle_id"] != form["bundle_id"]).ToList ();
			return others[Random.Shared.Next (others.Count)];
		}

		app.MapPost (dashboard + "promoImage", async (HttpRequest request) => {
			var a = await Other (request);
			return Results.Json (new { promotion_image = Image (request, a, "promo"), app_url = Url (a) });
		});
		app.MapPost (dashboard + "DialogueBox", async (HttpRequest request) => {
			var a = await Other (request);
			return Results.Json (new {
				promotion_image = Image (request, a, "dialog"), app_url = Url (a), app_name = (string)a["app_name"],
				app_title = (string)dialog["app_title"], app_download_text = (string)dialog["app_download_text"], app_cancel_text = (string)dialog["app_cancel_text"]
			});
		});
		app.MapGet (dashboard + "getApps", (HttpRequest request) => Results.Json (new {
			list = new {
				list1 = Keyed (apps.Select (a => new { bundle_id = (string)a["bundle_id"], app_name = (string)a["app_name"], app_url = Url (a), promotion_image = Image (request, a, "icon") })),
				list2 = Keyed (apps.Where (a => a["featured"] != null).Select (a => new { bundle_id = (string)a["bundle_id"], app_url = Url (a), dialogue_image = Image (request, a, "featured") }))
			}
		}));
		app.MapGet ("/crosspromo/images/{name}", () => Results.File (Path.Combine (AppContext.BaseDirectory, "blank.png"), "image/png"));
		return app;
	}
}
