/*
 * Reads from and writes to the console with one character of lookahead, and defines two small data
 * types. peek and read_symbol share the state and sym fields as a one-slot buffer: peek fills it
 * and read_symbol empties it first, and read(ref string) alternates the two so it can stop in
 * front of a line end. Numeric and bool reads parse a whole lexeme instead, while char reads and
 * readln go through PABCSystem.CurrentIOSystem. peek, read_symbol, write and writeln first
 * allocate a console when none is marked as allocated.
 */
using System;
using System.IO;
using System.Linq;
using System.Diagnostics;
using System.Collections.Concurrent;
using PABCSystem;


namespace PABCSystem
{
	public class IOStandardSystem : IOSystem
	{
		
		/// <summary>
		/// A value of 1 means sym holds a character that peek has read and read_symbol has not yet
		/// consumed. A value of 0 means the buffer is empty.
		/// </summary>
		internal int state;
		
		/// <summary>
		/// Holds the code returned by Console.Read, which is -1 at end of input. Cast to char, -1
		/// becomes 65535, the end marker the string and line readers test for.
		/// </summary>
		internal int sym;
		
		public void PABCSystem_IOStandardSystem_ctor()
		{
			state = 0;
		}
		
		public IOStandardSystem() {PABCSystem_IOStandardSystem_ctor();}
		
		public virtual int peek()
		{
			if (!PABCSystem_implementation______.PABCSystem_implementation______.console_alloc)
				PABCSystem_implementation______.PABCSystem_implementation______.AllocConsole();
			// Repeated peeks without a read return the same buffered code, so peeking never
			// consumes input.
			if ((state == 1)) 
				return sym; 
			state = 1;
			sym = Console.Read();
			return sym;
		}
		
		public virtual char read_symbol()
		{
			char ch;
			if (!PABCSystem_implementation______.PABCSystem_implementation______.console_alloc)
				PABCSystem_implementation______.PABCSystem_implementation______.AllocConsole();
			// The buffered character takes priority, and sym is reset to -1 so the consumed value
			// is not kept.
			if ((state == 1))
			{
				state = 0;
				ch = ((char)(sym));
				sym = -1;
			}
			else
				ch = ((char)(Console.Read()));
			return ch;
		}
		
		public virtual void read(ref int x)
		{
			x = Convert.ToInt32(PABCSystem_implementation______.PABCSystem_implementation______.read_lexem());
		}
		
		public virtual void read(ref double x)
		{
			x = Convert.ToDouble(PABCSystem_implementation______.PABCSystem_implementation______.read_lexem(), PABCSystem_implementation______.PABCSystem_implementation______.nfi);
		}
		
		public virtual void read(ref char x)
		{
			// Reads through the current IO system rather than this instance, so a substituted
			// system's read_symbol supplies the character.
			x = PABCSystem.CurrentIOSystem.read_symbol();
		}
		
		/// <summary>
		/// Reads up to the first '\r' or '\n', or to the end of input.
		/// </summary>
		public virtual void read(ref string x)
		{
			System.Text.StringBuilder sb;
			char ch;
			System.Text.StringBuilder str;
			char ch2;
			// This branch consumes one character before it peeks. Input that starts with a line
			// break therefore gives an empty string and uses up that break. For "ab\n" it reads
			// 'a', peeks 'b', reads 'b', peeks '\n' and returns "ab", with '\n' still buffered.
			if (PABCSystem_implementation______.PABCSystem_implementation______.IsWDE()) 
			{
				sb = new System.Text.StringBuilder();
				ch = read_symbol();
				if (((ch != '\r') && (ch != '\n') && (ch != ((char)(65535))))) 
				{
					sb.Append(ch);
					ch = ((char)(peek()));
				}
				while (((ch != '\r') && (ch != '\n') && (ch != ((char)(65535)))))
				{
					ch = read_symbol();
					sb.Append(ch);
					ch = ((char)(peek()));
				}
				x = sb.ToString();
			}
			else
			{
				str = new System.Text.StringBuilder();
				// This branch peeks before every read, so a line end that is already waiting gives
				// an empty string and stays buffered for the next read or readln.
				ch2 = ((char)(peek()));
				while (((ch2 != '\r') && (ch2 != '\n') && (ch2 != ((char)(65535)))))
				{
					ch2 = read_symbol();
					if (((ch2 != '\r') && (ch2 != '\n'))) 
						str.Append(ch2);
					ch2 = ((char)(peek()));
				}
				x = str.ToString();
			}
		}
		
		public virtual void read(ref byte x)
		{
			// Each integer read converts one lexeme with Convert. Non-numeric text throws
			// FormatException, and out-of-range text throws OverflowException, such as 300 for a
			// byte.
			x = Convert.ToByte(PABCSystem_implementation______.PABCSystem_implementation______.read_lexem());
		}
		
		public virtual void read(ref sbyte x)
		{
			x = Convert.ToSByte(PABCSystem_implementation______.PABCSystem_implementation______.read_lexem());
		}
		
		public virtual void read(ref short x)
		{
			x = Convert.ToInt16(PABCSystem_implementation______.PABCSystem_implementation______.read_lexem());
		}
		
		public virtual void read(ref ushort x)
		{
			x = Convert.ToUInt16(PABCSystem_implementation______.PABCSystem_implementation______.read_lexem());
		}
		
		public virtual void read(ref uint x)
		{
			x = Convert.ToUInt32(PABCSystem_implementation______.PABCSystem_implementation______.read_lexem());
		}
		
		public virtual void read(ref long x)
		{
			x = Convert.ToInt64(PABCSystem_implementation______.PABCSystem_implementation______.read_lexem());
		}
		
		public virtual void read(ref ulong x)
		{
			x = Convert.ToUInt64(PABCSystem_implementation______.PABCSystem_implementation______.read_lexem());
		}
		
		public virtual void read(ref float x)
		{
			x = Convert.ToSingle(PABCSystem_implementation______.PABCSystem_implementation______.read_lexem(), PABCSystem_implementation______.PABCSystem_implementation______.nfi);
		}
		
		public virtual void read(ref bool x)
		{
			// Lower-casing accepts "TRUE" or "True". Any other word throws FormatException.
			string s = PABCSystem_implementation______.PABCSystem_implementation______.read_lexem().ToLower();
			if ((s == "true")) 
				x = true; 
			else 
				if ((s == "false")) 
					x = false; 
				else 
					throw new System.FormatException("Входная строка имела неверный формат");
		}
		
		public virtual void readln()
		{
			char ch;
			// Consumes up to and including '\n', or stops at the end marker. A '\r' is read like
			// any other character, so "\r\n" endings work too.
			while (true)
			{
				ch = PABCSystem.CurrentIOSystem.read_symbol();
				if (((ch == '\n') || (ch == ((char)(65535))))) 
				{
					break;
				}
			}
		}
		
		public virtual void write(object obj)
		{
			if (!PABCSystem_implementation______.PABCSystem_implementation______.console_alloc)
				PABCSystem_implementation______.PABCSystem_implementation______.AllocConsole();
			Console.Write(PABCSystem_implementation______.PABCSystem_implementation______.StructuredObjectToString(obj, 0));
		}
		
		public virtual unsafe void write(void * p)
		{
			write(PABCSystem.PointerToString(p));
		}
		
		public virtual void writeln()
		{
			if (!PABCSystem_implementation______.PABCSystem_implementation______.console_alloc)
				PABCSystem_implementation______.PABCSystem_implementation______.AllocConsole();
			Console.WriteLine();
			System.Diagnostics.Debug.WriteLine("");
		}
		
		static IOStandardSystem()
		{
		}
	}
	
	public sealed class Text
	{
		
		internal System.IO.StreamReader sr;
		
		internal System.IO.FileInfo fi;
		
		internal System.IO.StreamWriter sw;
		
		public void __ctor()
		{
		}
		
		public Text() {__ctor();}
		
		static Text()
		{
		}
	}
	
	public struct Diapason
	{
		
		public int low;
		
		public int high;
		
		public object clow;
		
		public object chigh;
		
		public void __ctor()
		{
		}
		
		public void Initialize()
		{
		}
		
		public Diapason(int _low, int _high)
		{
			// The struct must be fully assigned before an instance method such as __ctor can be
			// called. Zeroing it first also leaves clow and chigh null.
			this = default(Diapason);
			this.__ctor();
			low = _low;
			high = _high;
		}
		
		public Diapason(object _low, object _high)
		{
			this = default(Diapason);
			this.__ctor();
			clow = _low;
			chigh = _high;
		}
		
		public static bool operator == (global::PABCSystem.Diapason a, global::PABCSystem.Diapason b)
		{
			if (!(a.low == b.low)) return false;
			if (!(a.high == b.high)) return false;
			// clow and chigh are compared with == on object, which tests references, so two
			// separately boxed equal values count as different.
			if (!(a.clow == b.clow)) return false;
			if (!(a.chigh == b.chigh)) return false;
			return true;
		}
		
		public static bool operator != (global::PABCSystem.Diapason a, global::PABCSystem.Diapason b)
		{
			if (!(a.low == b.low)) return true;
			if (!(a.high == b.high)) return true;
			if (!(a.clow == b.clow)) return true;
			if (!(a.chigh == b.chigh)) return true;
			return false;
		}
		
		static Diapason()
		{
		}
	}
}
