using System.Collections.Generic;
using System.Web;


namespace EmbeddedHttpd
{
	/// <summary>
	/// realm holds the authentication realm used together with login and pass.
	/// </summary>
	public class Credentials
	{
		public string login, pass, realm;
		/// <summary>What the web page's login sends: a = the invitation id, b = its hash, c = the password hash.</summary>
		public string a, b, c;
	}
	

	public class KVPair<K, V>
	{
		public K Key { get; set; }
		public V Value { get; set; }
		public KVPair() {}
		public KVPair(K key, V value) { this.Key = key; this.Value = value; }

	}

	public static class HttpCodes
	{
		public static readonly int Ok = 200;
		public static readonly int AccessDenied = 403;
		public static readonly int NotFound = 404;
		public static readonly int InternalError = 500;

		/// <summary>
		/// The keys come from the static fields above, so those fields must be initialized first.
		/// They are, because static fields initialize in declaration order.
		/// </summary>
		public static Dictionary<int, string> TextCodes = new Dictionary<int, string>
		{
			{ Ok, "OK" },
			{ NotFound, "Not found" },
			{ AccessDenied, "Access denied" },
			{ InternalError, "Internal Server Error" },
		};
	}
}
