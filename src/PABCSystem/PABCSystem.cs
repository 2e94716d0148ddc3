using System;
using PABCSystem;


namespace PABCSystem
{
	/// <summary>
	/// What the runtime reads through, whichever IO system is current.
	/// </summary>
	public interface IOSystem
	{
		int peek();
		
		char read_symbol();
		
		void read(ref int x);
		
		void read(ref char x);
		
		void readln();
	}
	
	public class PABCSystem
	{
		
		public static IOSystem CurrentIOSystem;
		
		public static bool IsConsoleApplication;
		
		public static System.Collections.Generic.Dictionary<string, object> __CONFIG__ = new System.Collections.Generic.Dictionary<string, object>();
		
		internal static System.Random rnd = new System.Random();
		
		public static void Read(ref int x)
		{
			CurrentIOSystem.read(ref x);
		}
		
		public static void Read(ref char x)
		{
			CurrentIOSystem.read(ref x);
		}
		
		public static void Readln()
		{
			CurrentIOSystem.readln();
		}
		
		/// <summary>
		/// 0..n-1.
		/// </summary>
		public static int Random(int n)
		{
			return rnd.Next(n);
		}
		
		/// <summary>
		/// a..b, both included.
		/// </summary>
		public static int Random(int a, int b)
		{
			return rnd.Next(a, (b + 1));
		}
		
		public static void Sleep(int ms)
		{
			System.Threading.Thread.Sleep(ms);
		}
		
		public static unsafe string PointerToString(void * p)
		{
			return ("$" + ((long)(p)).ToString("X"));
		}
	}
}

namespace PABCSystem_implementation______
{
	public class PABCSystem_implementation______
	{
		
		/// <summary>
		/// The process's own console serves, so allocating it only marks it allocated.
		/// </summary>
		public static bool console_alloc;
		
		public static System.Globalization.NumberFormatInfo nfi = new System.Globalization.NumberFormatInfo();
		
		public static void AllocConsole()
		{
			console_alloc = true;
		}
		
		/// <summary>
		/// Skips white space, then takes the characters up to the next white space or the end of
		/// input. Both go through the current IO system, so the character peeked last stays
		/// buffered there.
		/// </summary>
		public static string read_lexem()
		{
			IOSystem io = PABCSystem.PABCSystem.CurrentIOSystem;
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			while (((io.peek() != -1) && char.IsWhiteSpace(((char)(io.peek())))))
				io.read_symbol();
			while (((io.peek() != -1) && !char.IsWhiteSpace(((char)(io.peek())))))
				sb.Append(io.read_symbol());
			return sb.ToString();
		}
		
		/// <summary>
		/// No development environment runs the program here.
		/// </summary>
		public static bool IsWDE()
		{
			return false;
		}
		
		public static string StructuredObjectToString(object obj, int level)
		{
			return System.Convert.ToString(obj, nfi);
		}
		
		public static void __init__()
		{
			PABCSystem.PABCSystem.CurrentIOSystem = new IOStandardSystem();
		}
		
		public static void __finalize__()
		{
			Console.Out.Flush();
		}
	}
}

namespace PABCExtensions_implementation______
{
	public class PABCExtensions_implementation______
	{
		public static void __init__()
		{
		}
	}
}

namespace __RedirectIOMode_implementation______
{
	public class __RedirectIOMode_implementation______
	{
		public static void __init__()
		{
		}
	}
}

namespace GraphABCHelper_implementation______
{
	public class GraphABCHelper_implementation______
	{
		public static void __init__()
		{
		}
	}
}
