/*
 * Stand-in for the game engine (UnityEngine): WWW makes a real HTTP request with HttpClient, and
 * Ping a real ICMP echo. The frame loop waits for their answers at the start of the next frame, so
 * a request takes one frame of game time however fast the frames run.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public sealed class WWW : IPending
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task<(string, string)> answer;
		bool done;
		string body = "", failure;

		public WWW(string url) : this(url, null, null) { }
		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			HttpRequestMessage request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
			if (postData != null) request.Content = new ByteArrayContent(postData);
			if (headers != null)
				foreach (KeyValuePair<string, string> h in headers) request.Headers.TryAddWithoutValidation(h.Key, h.Value);
			answer = Send(request);
			Engine.pending.Add(this);
		}

		static async Task<(string, string)> Send(HttpRequestMessage request)
		{
			try
			{
				using (HttpResponseMessage response = await client.SendAsync(request))
				{
					string text = await response.Content.ReadAsStringAsync();
					return (text, response.IsSuccessStatusCode ? null : (int)response.StatusCode + " " + response.ReasonPhrase);
				}
			}
			catch (Exception e) { return ("", e.Message); }
		}

		void IPending.Latch()
		{
			(body, failure) = answer.Result;
			done = true;
		}

		public bool isDone { get { return done; } }
		public string text { get { return body; } }
		public string error { get { return failure; } }
	}

	public sealed class Ping : IPending
	{
		readonly Task<bool> answer;
		bool done;

		public Ping(string address)
		{
			answer = Send(address);
			Engine.pending.Add(this);
		}

		static async Task<bool> Send(string address)
		{
			try
			{
				using (System.Net.NetworkInformation.Ping ping = new System.Net.NetworkInformation.Ping())
					return (await ping.SendPingAsync(address, 1000)).Status == System.Net.NetworkInformation.IPStatus.Success;
			}
			catch (Exception) { return false; }
		}

		void IPending.Latch() { done = answer.Result; }
		public bool isDone { get { return done; } }
	}
}
