// Stand-in for the Unity engine's web requests (UnityEngine.WWW and WWWForm). http:// and https:// go to
// the game server at the address in the environment variable GAME_SERVER (scheme, host and port replaced,
// path and query kept); file:// reads the local file. Requests run in the background.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		internal readonly List<KeyValuePair<string, byte[]>> files = new List<KeyValuePair<string, byte[]>>();

		public void AddField(string fieldName, string value)
		{
			fields.Add(new KeyValuePair<string, string>(fieldName, value));
		}

		public void AddBinaryData(string fieldName, byte[] contents)
		{
			files.Add(new KeyValuePair<string, byte[]>(fieldName, contents));
		}

		// Url-encoded fields, or multipart when there is binary data, as Unity sends them.
		internal HttpContent ToContent()
		{
			if (files.Count == 0)
				return new FormUrlEncodedContent(fields);
			MultipartFormDataContent content = new MultipartFormDataContent();
			foreach (KeyValuePair<string, string> f in fields)
				content.Add(new StringContent(f.Value ?? string.Empty), f.Key);
			foreach (KeyValuePair<string, byte[]> f in files)
				content.Add(new ByteArrayContent(f.Value), f.Key, f.Key + ".dat");
			return content;
		}
	}

	public class WWW
	{
		static readonly HttpClient client = new HttpClient();
		volatile bool done;
		byte[] data = new byte[0];
		string failure;
		Texture2D decoded;

		public WWW(string url) : this(url, null)
		{
		}

		public WWW(string url, WWWForm form)
		{
			this.url = url;
			Task.Run(() => Fetch(url, form));
		}

		public string url { get; private set; }

		public bool isDone { get { return done; } }

		public string error { get { return done ? failure : null; } }

		public byte[] bytes { get { return done ? data : new byte[0]; } }

		public string text { get { return Encoding.UTF8.GetString(bytes); } }

		// The PNG the request brought; a small blank texture when it brought none.
		public Texture2D texture
		{
			get
			{
				if (decoded == null)
				{
					decoded = new Texture2D(8, 8);
					decoded.LoadImage(bytes);
					decoded.name = Path.GetFileNameWithoutExtension(new Uri(url).AbsolutePath);
				}
				return decoded;
			}
		}

		// Where an http(s) URL goes: the GAME_SERVER address in place of its scheme, host and port.
		public static string Route(string url)
		{
			// Unity requests the URL as given. Here http and https go to GAME_SERVER only when it
			// is set and not empty; otherwise the URL is unchanged.
			string server = Environment.GetEnvironmentVariable("GAME_SERVER");
			Uri uri = new Uri(url);
			if (string.IsNullOrEmpty(server) || (uri.Scheme != "http" && uri.Scheme != "https"))
				return url;
			return server.TrimEnd('/') + uri.PathAndQuery;
		}

		void Fetch(string url, WWWForm form)
		{
			try
			{
				Uri uri = new Uri(url);
				if (uri.IsFile)
					data = File.ReadAllBytes(uri.LocalPath);
				else
				{
					HttpResponseMessage response = form == null
						? client.GetAsync(Route(url)).Result
						: client.PostAsync(Route(url), form.ToContent()).Result;
					data = response.Content.ReadAsByteArrayAsync().Result;
					if (!response.IsSuccessStatusCode)
						failure = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				failure = (e.InnerException ?? e).Message;
			}
			done = true;
		}
	}
}
