/*
 * Runs the game through its static state and checks what it leaves behind. The static constructor
 * calls Program.__init__ once for all tests. Play then clears continued, replaces Console.In with
 * the typed answers and runs Game21, and the tests read back its sums, balance and bet. At checks
 * the drawing by copying single pixels of the window from the screen, so the window must be
 * visible and not covered.
 */
using System;
using System.Drawing;
using System.IO;
using Xunit;

/// <summary>
/// The game runs as Main joins it: the units initialised once, the moves typed at the console and
/// the table read off the screen.
/// </summary>
public class GameTests
{
	static GameTests()
	{
		d.Program.__init__();
	}

	static void Play(string typed)
	{
		// Cleared so that a test sees only the value this game leaves, such as the 'N' checked
		// after four cards.
		d.Program.continued = '\0';
		Console.SetIn(new StringReader(typed));
		d.Program.Game21();
	}

	static bool Won()
	{
		// Both sums over 21 still count as a win here; playerSum 18 against dealerSum 17 is a win,
		// while 17 against 17 is not.
		return ((d.Program.playerSum <= 21) && (d.Program.playerSum > d.Program.dealerSum)) || (d.Program.dealerSum > 21);
	}

	static void Table()
	{
		int balance = 500;
		// Cleared first so that the pixels read come from this table alone.
		GraphABC.GraphABC.ClearWindow();
		d.Program.CreatePlayground(ref balance, 0);
	}

	static int At(int x, int y)
	{
		System.Windows.Forms.Form window = System.Windows.Forms.Application.OpenForms[0];
		using (Bitmap shot = new Bitmap(1, 1))
		{
			using (Graphics g = Graphics.FromImage(shot))
				g.CopyFromScreen(window.PointToScreen(new Point(x, y)), Point.Empty, shot.Size);
			return shot.GetPixel(0, 0).ToArgb();
		}
	}

	[Fact]
	public void TableIsDrawn()
	{
		Table();
		Assert.Equal(Color.MidnightBlue.ToArgb(), At(50, 200));
		Assert.Equal(Color.Silver.ToArgb(), At(250, 200));
		Assert.Equal(Color.Yellow.ToArgb(), At(500, 60));
		Assert.Equal(Color.Orange.ToArgb(), At(810, 260));
		Assert.Equal(Color.Tomato.ToArgb(), At(810, 330));
		Assert.Equal(Color.Gold.ToArgb(), At(40, 572));
	}

	[Fact]
	public void BetOutsideOneToBalanceIsAskedAgain()
	{
		Play("0\n600\n100\n2\nN\n");
		// Starting from 500, a won bet of 100 leaves 500 - 100 + 200 = 600 and a lost one leaves
		// 400. A Peek of -1 shows that the refused bets 0 and 600 were read as well.
		Assert.Equal(Won() ? 600 : 400, d.Program.balance);
		Assert.Equal(-1, Console.In.Peek());
	}

	[Fact]
	public void FourthCardEndsTheTurnWithoutAsking()
	{
		Play("100\n1\n1\n1\nN\n");
		Assert.Equal('N', d.Program.continued);
		Assert.InRange(d.Program.playerSum, 8, 44);
	}

	[Fact]
	public void DealerDrawsAndAWinPaysTwiceTheBet()
	{
		Play("250\n7\nN\n");
		Assert.InRange(d.Program.dealerSum, 2, 44);
		Assert.InRange(d.Program.playerSum, 2, 11);
		Assert.Equal(Won() ? 750 : 250, d.Program.balance);
		Assert.Equal(0, d.Program.bet);
	}

	[Fact]
	public void YPlaysOnAndNEnds()
	{
		Play("100\n2\nY\n100\n2\nN\n");
		Assert.Equal(-1, Console.In.Peek());
		Assert.Contains(d.Program.balance - (Won() ? 100 : -100), new[] { 400, 600 });
	}

	[Fact]
	public void LostAllInEndsWithoutAsking()
	{
		int tries = 0;
		do
			Play("500\n2\nN\n");
		while ((d.Program.balance != 0) && (++tries < 20));
		Assert.Equal(0, d.Program.balance);
		Assert.Equal("N", Console.In.ReadLine());
	}

	[Fact]
	public async System.Threading.Tasks.Task MouseShowsPanels()
	{
		Table();
		// The call runs apart so that the screen can be checked while it is still running, after
		// 500 ms, and again once it has returned.
		System.Threading.Tasks.Task more = System.Threading.Tasks.Task.Factory.StartNew(() => d.Program.MouseDown(810, 260, 1), System.Threading.Tasks.TaskCreationOptions.LongRunning);
		System.Threading.Thread.Sleep(500);
		Assert.Equal(Color.Orange.ToArgb(), At(340, 260));
		await more;
		Assert.NotEqual(Color.Orange.ToArgb(), At(340, 260));
		d.Program.MouseDown(40, 572, 2);
		Assert.NotEqual(Color.Gold.ToArgb(), At(505, 130));
		d.Program.MouseDown(40, 572, 1);
		Assert.Equal(Color.Gold.ToArgb(), At(505, 130));
		d.Program.MouseUp(40, 572, 1);
		Assert.Equal(Color.MidnightBlue.ToArgb(), At(505, 130));
	}

	[Fact]
	public void ConsoleIO()
	{
		PABCSystem.IOStandardSystem io = (PABCSystem.IOStandardSystem)PABCSystem.PABCSystem.CurrentIOSystem;
		Console.SetIn(new StringReader("42\t3.5\nhello world\nTRUE false nope x\n"));
		int n = 0;
		double x = 0;
		char c = ' ';
		string s = null;
		bool b = false;
		io.read(ref n);
		io.read(ref x);
		io.readln();
		io.read(ref c);
		io.read(ref s);
		io.readln();
		Assert.Equal(42, n);
		Assert.Equal(3.5, x);
		Assert.Equal('h', c);
		Assert.Equal("ello world", s);
		io.read(ref b);
		Assert.True(b);
		io.read(ref b);
		Assert.False(b);
		Assert.Throws<FormatException>(() => io.read(ref b));
		Assert.Throws<FormatException>(() => io.read(ref n));
		io.readln();
		Console.SetIn(new StringReader("last"));
		// Runs on a task with a five-second limit, so a read that waits for a line end past the
		// input fails the test instead of hanging it.
		System.Threading.Tasks.Task<string> last = System.Threading.Tasks.Task.Run(() => { string t = null; io.read(ref t); return t; });
		Assert.True(last.Wait(5000));
		Assert.Equal("last", last.Result);
		io.readln();
		TextWriter console = Console.Out;
		StringWriter written = new StringWriter();
		Console.SetOut(written);
		io.write(7);
		io.write(2.5);
		io.writeln();
		Console.SetOut(console);
		// Nothing is written between the two values.
		Assert.Equal("72.5" + Environment.NewLine, written.ToString());
	}
}
