/*
 * Runs a twenty-one style card game in a GraphABC window; bets, card choices and replay answers
 * are typed at the console. Main initializes the runtime modules, runs Game21, and then finalizes
 * graphics before the system module. Game21 owns the round loop: it reads a bet, redraws the table
 * with CreatePlayground, deals the player up to four cards while asking whether to go on, deals
 * the dealer a random number of cards, settles the bet and asks whether to replay. Game state
 * lives in static fields shared by these methods. The mouse handlers show hint and rules panels
 * but do not change balance, bet or cards.
 */
#pragma warning disable 659

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Media;

using GraphABC;
using PABCSystem;
using ABCObjects;
namespace d
{
  public class Program
  {
    public static ABCObjects.PictureABC Deck1;
    public static ABCObjects.PictureABC Deck2;
    public static ABCObjects.PictureABC cards;
    public static ABCObjects.PictureABC Deckcard;
    /// <summary>
    /// CreatePlayground prints balance under its label. bet is the current stake; it is deducted
    /// from balance when placed and reset to 0 after each round.
    /// </summary>
    public static int balance;
    public static int bet;
    public static int suit;
    public static int rank;
    /// <summary>
    /// Point totals for the current round, zeroed at the start of every round.
    /// </summary>
    public static int dealerSum;
    public static int playerSum;
    /// <summary>
    /// Counts the player cards handled so far; reaching 4 ends the player's turn.
    /// </summary>
    public static int i;
    /// <summary>
    /// The console answer after each player card: 1 asks for another card, and anything else
    /// stands.
    /// </summary>
    public static int choice;
    public static ABCObjects.RoundRectABC button1;
    public static ABCObjects.RoundRectABC button2;
    public static ABCObjects.RoundRectABC rules;
    /// <summary>
    /// The replay answer. It starts as '\0', so the first round always runs. Among the answers,
    /// only an uppercase 'N' stops play.
    /// </summary>
    public static char continued;
    /// <summary>
    /// The rules panel. It is created on a left press over the rules button and destroyed on
    /// release.
    /// </summary>
    public static ABCObjects.RectangleABC checkrules;
    [STAThread]
    public static void Main()
    {
      // Initialization must come before Game21. Finalization runs graphics first and then the
      // system module, the reverse of the order in __init__.
      __init__();
      __init_constants__();
      Game21();
      GraphABC_implementation______.GraphABC_implementation______.__finalize__();
      PABCSystem_implementation______.PABCSystem_implementation______.__finalize__();
    }
    
    /// <summary>
    /// Redraws the whole table: before play, after each bet, and before each replay question, so
    /// the printed balance and bet stay current. The buttons and pictures are rebuilt on every
    /// call, so MouseDown always tests the current objects.
    /// </summary>
    public static void CreatePlayground(ref int balance, int bet)
    {
      GraphABC.GraphABC.SetWindowSize(1000, 600);
      GraphABC.GraphABC.SetBrushColor(System.Drawing.Color.MidnightBlue);
      GraphABC.GraphABC.Rectangle(0, 0, 1000, 600);
      // The previous table's objects are taken off first, so redraws do not pile them up.
      if (button1 != null)
        foreach (ABCObjects.ObjectABC o in new ABCObjects.ObjectABC[] { button1, button2, rules, Deck1, Deck2, cards, Deckcard })
          o.Destroy();
      button1 = new ABCObjects.RoundRectABC(800, 250, 150, 50, 5, System.Drawing.Color.Orange);
      button2 = new ABCObjects.RoundRectABC(800, 320, 150, 50, 5, System.Drawing.Color.Tomato);
      rules = new ABCObjects.RoundRectABC(30, 560, 200, 25, 5, System.Drawing.Color.Gold);
      button1.BorderWidth = 2;
      button2.BorderWidth = 2;
      rules.BorderWidth = 2;
      button1.FontStyle = GraphABC.FontStyleType.fsBold;
      button2.FontStyle = GraphABC.FontStyleType.fsBold;
      rules.FontStyle = GraphABC.FontStyleType.fsBold;
      button1.FontName = "Times";
      button1.Text = "Ещё";
      button2.FontName = "Times";
      button2.Text = "Стоп";
      rules.FontName = "Times";
      rules.Text = "Правила игры";
      Deck1 = new ABCObjects.PictureABC(90, 100, "deck.png");
      Deck1.Width = 100;
      Deck1.Height = 150;
      Deck2 = new ABCObjects.PictureABC(90, 390, "deckplayer.png");
      Deck2.Width = 100;
      Deck2.Height = 150;
      cards = new ABCObjects.PictureABC(570, -50, "cards.png");
      cards.Width = 600;
      cards.Height = 400;
      Deckcard = new ABCObjects.PictureABC(810, 430, "DeckCard.jpg");
      Deckcard.Width = 130;
      Deckcard.Height = 150;
      GraphABC.GraphABC.SetPenColor(System.Drawing.Color.Silver);
      GraphABC.GraphABC.SetPenWidth(5);
      // The vertical lines at x 250 and 750 bound the card area, and the line at y 300 separates
      // the dealer half from the player half.
      GraphABC.GraphABC.Line(250, 10, 250, 590);
      GraphABC.GraphABC.Line(750, 10, 750, 590);
      GraphABC.GraphABC.Line(250, 300, 750, 300);
      
      GraphABC.GraphABC.Line(248, 12, 752, 12);
      
      GraphABC.GraphABC.Line(248, 588, 752, 588);
      
      // Four card slots per row at x = 270, 390, 510 and 630, each 100 wide with a 20 gap. Game21
      // steps its card position cardX by the same 120 from 270, so both must change together.
      int slotX = 270;
      GraphABC.GraphABC.Brush().NETBrush = null;
      GraphABC.GraphABC.SetPenColor(System.Drawing.Color.Silver);
      // The deck outlines are drawn first. The loop then draws four slots in the dealer row (y 100
      // to 250) and four in the player row (y 390 to 540). Game21 paints dealt cards into these
      // same rectangles.
      GraphABC.GraphABC.Rectangle(90, 100, 190, 250);
      GraphABC.GraphABC.Rectangle(90, 390, 190, 540);
      for (int slot = 1; slot <= 4; ++slot)
      {
        GraphABC.GraphABC.Rectangle(slotX, 100, slotX + 100, 250);
        GraphABC.GraphABC.Rectangle(slotX, 390, slotX + 100, 540);
        slotX += 120;
      }
      GraphABC.GraphABC.SetPenWidth(4);
      GraphABC.GraphABC.SetPenColor(System.Drawing.Color.Yellow);
      GraphABC.GraphABC.Line(252, 60, 748, 60);
      GraphABC.GraphABC.Line(252, 350, 748, 350);
      GraphABC.GraphABC.SetFontSize(20);
      GraphABC.GraphABC.SetFontColor(System.Drawing.Color.Yellow);
      GraphABC.GraphABC.SetFontStyle(GraphABC.FontStyleType.fsBoldItalic);
      GraphABC.GraphABC.Font().Name = "Times";
      GraphABC.GraphABC.TextOut(280, 25, "Дилер");
      GraphABC.GraphABC.TextOut(280, 315, "Вы");
      // Text is drawn straight onto the window, so a changed balance only appears after the next
      // ClearWindow and redraw.
      GraphABC.GraphABC.TextOut(10, 10, "Ваш баланс:");
      GraphABC.GraphABC.TextOut(10, 40, balance.ToString());
      GraphABC.GraphABC.TextOut(10, 270, "Ваша ставка:");
      GraphABC.GraphABC.TextOut(10, 300, bet.ToString());
    }
    
    public static void MouseDown(int x, int y, int mousebutton)
    {
      // Only button 1 (the left button) is handled. A click on either round button just flashes a
      // one-second hint about which number to type. The choice itself is read from the console in
      // Game21.
      if (((mousebutton == 1) && (button1.PtInside(x, y) == true)))
      {
        ABCObjects.RectangleABC rect1 = new ABCObjects.RectangleABC(330, 250, 350, 140, System.Drawing.Color.Orange);
        rect1.BorderWidth = 3;
        rect1.FontStyle = GraphABC.FontStyleType.fsBold;
        rect1.FontName = "Times";
        rect1.Text = "Введите 1";
        PABCSystem.PABCSystem.Sleep(1000);
        rect1.Destroy();
      }
      if (((mousebutton == 1) && (button2.PtInside(x, y) == true)))
      {
        ABCObjects.RectangleABC rect2 = new ABCObjects.RectangleABC(330, 250, 350, 140, System.Drawing.Color.Tomato);
        rect2.BorderWidth = 3;
        rect2.FontStyle = GraphABC.FontStyleType.fsBold;
        rect2.FontName = "Times";
        rect2.Text = "Введите 2";
        PABCSystem.PABCSystem.Sleep(1000);
        rect2.Destroy();
      }
      if (((mousebutton == 1) && (rules.PtInside(x, y) == true)))
      {
        // The panel is kept in a field rather than a local so that MouseUp can remove it.
        checkrules = new ABCObjects.RectangleABC(330, 120, 350, 400, System.Drawing.Color.Gold);
        checkrules.BorderWidth = 3;
        checkrules.FontStyle = GraphABC.FontStyleType.fsBold;
        checkrules.FontName = "Times";
        checkrules.Text = "";
      }
    }
    
    /// <summary>
    /// Paired with MouseDown, so the rules panel stays up only while the left button is held down.
    /// </summary>
    public static void MouseUp(int x, int y, int mousebutton)
    {
      // The null check covers a release before any press has created the panel.
      if ((mousebutton == 1) && (checkrules != null))
        checkrules.Destroy();
    }
    
    public static void Game21()
    {
      // A missing or unplayable music file is ignored, and the game runs without sound.
      try
      {
        System.Media.SoundPlayer soundPlayer = new System.Media.SoundPlayer();
        soundPlayer.SoundLocation = "music.wav";
        soundPlayer.PlayLooping();
      }
      catch (System.Exception)
      {
      }
      GraphABC.GraphABC.SetWindowTitle("Игра 21");
      balance = 500;
      // The handlers test button1, button2 and rules, which CreatePlayground creates just below.
      GraphABC.GraphABC.OnMouseUp = MouseUp;
      GraphABC.GraphABC.OnMouseDown = MouseDown;
      GraphABC.GraphABC.ClearWindow();
      CreatePlayground(ref balance, bet);
      while (true)
      {
        if (continued == 'N')
          break;
        // Per-round reset. i counts the player's cards.
        i = 0;
        dealerSum = 0;
        playerSum = 0;
        // A bet from 1 up to the balance is deducted and ends the loop. An invalid bet shows a
        // two-second message and also leaves the while condition true, so the prompt repeats. For
        // example, with a balance of 500, a bet of 600 is refused and a bet of 100 leaves 400.
        do 
        {
          ABCObjects.RectangleABC rect6 = new ABCObjects.RectangleABC(330, 250, 350, 140, System.Drawing.Color.Lime);
          rect6.BorderWidth = 3;
          rect6.FontStyle = GraphABC.FontStyleType.fsBold;
          rect6.FontName = "Times";
          rect6.Text = "Введите ставку";
          PABCSystem.PABCSystem.Read(ref bet);
          PABCSystem.PABCSystem.Readln();
          rect6.Destroy();
          if (((bet > balance) || (bet < 1)))
          {
            ABCObjects.RectangleABC rect5 = new ABCObjects.RectangleABC(330, 250, 350, 140, System.Drawing.Color.Aquamarine);
            rect5.BorderWidth = 3;
            rect5.FontStyle = GraphABC.FontStyleType.fsBold;
            rect5.FontName = "Times";
            rect5.Text = "Недопустимая ставка";
            PABCSystem.PABCSystem.Sleep(2000);
            rect5.Destroy();
          }
          else
          {
            balance = (balance - bet);
            break;
          }
        }
        while (!((bet < balance) && (bet > 0)));
        // Redraws so the newly deducted balance and the bet are shown.
        GraphABC.GraphABC.ClearWindow();
        CreatePlayground(ref balance, bet);
        // The left edge of the next card; successive cards go to 270, 390, 510 and 630.
        int cardX = 270;
        while (true)
        {
          if (i == 4)
            break;
          // The branches below test suit as 1 to 4 and rank as 1 to 9.
          suit = PABCSystem.PABCSystem.Random(4) + 1;
          rank = PABCSystem.PABCSystem.Random(9) + 1;
          GraphABC.GraphABC.SetPenWidth(2);
          GraphABC.GraphABC.SetPenColor(System.Drawing.Color.Black);
          GraphABC.GraphABC.Rectangle(cardX, 390, cardX + 100, 540);
          // Fills the new black frame from a point 5 pixels inside its corner, which gives a white
          // card face.
          GraphABC.GraphABC.FloodFill(cardX + 5, 395, System.Drawing.Color.White);
          if (suit == 1)
          {
            GraphABC.GraphABC.SetPenColor(System.Drawing.Color.Black);
            GraphABC.GraphABC.SetFontColor(System.Drawing.Color.Black);
            GraphABC.GraphABC.Brush().NETBrush = null;
            GraphABC.GraphABC.SetFontSize(30);
            GraphABC.GraphABC.TextOut(cardX + 40, 445, "   ♣");
          }
          if (suit == 2)
          {
            GraphABC.GraphABC.SetPenColor(System.Drawing.Color.Red);
            GraphABC.GraphABC.SetFontColor(System.Drawing.Color.Red);
            GraphABC.GraphABC.Brush().NETBrush = null;
            GraphABC.GraphABC.SetFontSize(30);
            GraphABC.GraphABC.TextOut(cardX + 40, 445, "   ♥");
          }
          if (suit == 3)
          {
            GraphABC.GraphABC.SetPenColor(System.Drawing.Color.Black);
            GraphABC.GraphABC.SetFontColor(System.Drawing.Color.Black);
            GraphABC.GraphABC.Brush().NETBrush = null;
            GraphABC.GraphABC.SetFontSize(30);
            GraphABC.GraphABC.TextOut(cardX + 40, 445, "   ♠");
          }
          if (suit == 4)
          {
            GraphABC.GraphABC.SetPenColor(System.Drawing.Color.Red);
            GraphABC.GraphABC.SetFontColor(System.Drawing.Color.Red);
            GraphABC.GraphABC.Brush().NETBrush = null;
            GraphABC.GraphABC.SetFontSize(30);
            GraphABC.GraphABC.TextOut(cardX + 40, 445, "   ♦");
          }
          // Ranks 1 to 5 show and score 6 to 10. J scores 2, Q scores 3, K scores 4 and A scores
          // 11. For example, a 10 followed by an A makes playerSum 21.
          if (rank == 1)
          {
            GraphABC.GraphABC.TextOut(cardX + 20, 445, "6");
            playerSum = playerSum + 6;
          }
          if (rank == 2)
          {
            GraphABC.GraphABC.TextOut(cardX + 20, 445, "7");
            playerSum = playerSum + 7;
          }
          if (rank == 3)
          {
            GraphABC.GraphABC.TextOut(cardX + 20, 445, "8");
            playerSum = playerSum + 8;
          }
          if (rank == 4)
          {
            GraphABC.GraphABC.TextOut(cardX + 20, 445, "9");
            playerSum = playerSum + 9;
          }
          if (rank == 5)
          {
            GraphABC.GraphABC.TextOut(cardX + 20, 445, "10");
            playerSum = playerSum + 10;
          }
          if (rank == 6)
          {
            GraphABC.GraphABC.TextOut(cardX + 20, 445, "J");
            playerSum = playerSum + 2;
          }
          if (rank == 7)
          {
            GraphABC.GraphABC.TextOut(cardX + 20, 445, "Q");
            playerSum = playerSum + 3;
          }
          if (rank == 8)
          {
            GraphABC.GraphABC.TextOut(cardX + 20, 445, "K");
            playerSum = playerSum + 4;
          }
          if (rank == 9)
          {
            GraphABC.GraphABC.TextOut(cardX + 20, 445, "A");
            playerSum = playerSum + 11;
          }
          cardX = cardX + 120;
          // The fourth card ends the turn without a question, since there is no fifth slot.
          // Setting i to 4 also satisfies the check at the top of the loop.
          if (i == 3)
          {
            ++i;
            break;
          }
          PABCSystem.PABCSystem.Read(ref choice);
          PABCSystem.PABCSystem.Readln();
          // Any answer other than 1 jumps i to 4, which ends the turn with the cards already
          // dealt.
          if (choice == 1)
            ++i;
          else
            i = 4;
        }
        // Resets the position so the dealer's cards fill the top row from the first slot.
        i = 0;
        cardX = 270;
        // The dealer's card count is random and does not depend on the player's total. Cards
        // appear one per second.
        int dealerCards = PABCSystem.PABCSystem.Random(1, 4);
        for (int card = 1; card <= dealerCards; ++card)
        {
          suit = PABCSystem.PABCSystem.Random(4) + 1;
          rank = PABCSystem.PABCSystem.Random(9) + 1;
          GraphABC.GraphABC.SetPenWidth(2);
          GraphABC.GraphABC.SetPenColor(System.Drawing.Color.Black);
          GraphABC.GraphABC.Rectangle(cardX, 100, cardX + 100, 250);
          GraphABC.GraphABC.FloodFill(cardX + 5, 105, System.Drawing.Color.White);
          GraphABC.GraphABC.Brush().NETBrush = null;
          GraphABC.GraphABC.SetFontSize(30);
          if (suit == 1)
          {
            GraphABC.GraphABC.SetPenColor(System.Drawing.Color.Black);
            GraphABC.GraphABC.SetFontColor(System.Drawing.Color.Black);
            GraphABC.GraphABC.Brush().NETBrush = null;
            GraphABC.GraphABC.SetFontSize(30);
            GraphABC.GraphABC.TextOut(cardX + 40, 155, "   ♣");
          }
          if (suit == 2)
          {
            GraphABC.GraphABC.SetPenColor(System.Drawing.Color.Red);
            GraphABC.GraphABC.SetFontColor(System.Drawing.Color.Red);
            GraphABC.GraphABC.Brush().NETBrush = null;
            GraphABC.GraphABC.SetFontSize(30);
            GraphABC.GraphABC.TextOut(cardX + 40, 155, "   ♥");
          }
          if (suit == 3)
          {
            GraphABC.GraphABC.SetPenColor(System.Drawing.Color.Black);
            GraphABC.GraphABC.SetFontColor(System.Drawing.Color.Black);
            GraphABC.GraphABC.Brush().NETBrush = null;
            GraphABC.GraphABC.SetFontSize(30);
            GraphABC.GraphABC.TextOut(cardX + 40, 155, "   ♠");
          }
          if (suit == 4)
          {
            GraphABC.GraphABC.SetPenColor(System.Drawing.Color.Red);
            GraphABC.GraphABC.SetFontColor(System.Drawing.Color.Red);
            GraphABC.GraphABC.Brush().NETBrush = null;
            GraphABC.GraphABC.SetFontSize(30);
            GraphABC.GraphABC.TextOut(cardX + 40, 155, "   ♦");
          }
          if (rank == 1)
          {
            GraphABC.GraphABC.TextOut(cardX + 20, 155, "6");
            dealerSum = dealerSum + 6;
          }
          if (rank == 2)
          {
            GraphABC.GraphABC.TextOut(cardX + 20, 155, "7");
            dealerSum = dealerSum + 7;
          }
          if (rank == 3)
          {
            GraphABC.GraphABC.TextOut(cardX + 20, 155, "8");
            dealerSum = dealerSum + 8;
          }
          if (rank == 4)
          {
            GraphABC.GraphABC.TextOut(cardX + 20, 155, "9");
            dealerSum = dealerSum + 9;
          }
          if (rank == 5)
          {
            GraphABC.GraphABC.TextOut(cardX + 20, 155, "10");
            dealerSum = dealerSum + 10;
          }
          if (rank == 6)
          {
            GraphABC.GraphABC.TextOut(cardX + 20, 155, "J");
            dealerSum = dealerSum + 2;
          }
          if (rank == 7)
          {
            GraphABC.GraphABC.TextOut(cardX + 20, 155, "Q");
            dealerSum = dealerSum + 3;
          }
          if (rank == 8)
          {
            GraphABC.GraphABC.TextOut(cardX + 20, 155, "K");
            dealerSum = dealerSum + 4;
          }
          if (rank == 9)
          {
            GraphABC.GraphABC.TextOut(cardX + 20, 155, "A");
            dealerSum = dealerSum + 11;
          }
          cardX = cardX + 120;
          PABCSystem.PABCSystem.Sleep(1000);
        }
        // The player wins with 21 or less and more than the dealer, or whenever the dealer goes
        // over 21, even if the player did too. Equal totals lose. A win returns twice the bet
        // because the bet was already deducted: a balance of 400 after a 100 bet becomes 600.
        if ((((playerSum <= 21) && (playerSum > dealerSum)) || (dealerSum > 21)))
        {
          balance = (balance + (bet * 2));
          bet = 0;
          ABCObjects.RectangleABC rect4 = new ABCObjects.RectangleABC(330, 250, 350, 140, System.Drawing.Color.Aquamarine);
          rect4.BorderWidth = 3;
          rect4.FontStyle = GraphABC.FontStyleType.fsBold;
          rect4.FontName = "Times";
          rect4.Text = "Вы выиграли!";
          PABCSystem.PABCSystem.Sleep(2000);
          rect4.Destroy();
        }
        else
        {
          bet = 0;
          ABCObjects.RectangleABC rect3 = new ABCObjects.RectangleABC(330, 250, 350, 140, System.Drawing.Color.Aquamarine);
          rect3.BorderWidth = 3;
          rect3.FontStyle = GraphABC.FontStyleType.fsBold;
          rect3.FontName = "Times";
          rect3.Text = "Вы проиграли!";
          PABCSystem.PABCSystem.Sleep(2000);
          rect3.Destroy();
        }
        // With nothing left to bet, the loop ends and the final message stays on screen.
        if (balance < 1)
        {
          ABCObjects.RectangleABC rect2 = new ABCObjects.RectangleABC(330, 250, 350, 140, System.Drawing.Color.Aquamarine);
          rect2.BorderWidth = 3;
          rect2.FontStyle = GraphABC.FontStyleType.fsBold;
          rect2.FontName = "Times";
          rect2.Text = "Конец игры!";
          break;
        }
        // The redraw shows the settled balance and a bet of 0 before the replay question.
        GraphABC.GraphABC.ClearWindow();
        CreatePlayground(ref balance, bet);
        ABCObjects.RectangleABC rect1 = new ABCObjects.RectangleABC(330, 250, 350, 140, System.Drawing.Color.Aquamarine);
        rect1.BorderWidth = 3;
        rect1.FontStyle = GraphABC.FontStyleType.fsBold;
        rect1.FontName = "Times";
        rect1.Text = "Желаете продолжить? (Y/N)";
        PABCSystem.PABCSystem.Read(ref continued);
        PABCSystem.PABCSystem.Readln();
        rect1.Destroy();
        // Lowercase 'n' or any other character starts another round.
        if (continued == 'N')
        {
          ABCObjects.RectangleABC rect = new ABCObjects.RectangleABC(330, 250, 350, 140, System.Drawing.Color.Aquamarine);
          rect.BorderWidth = 3;
          rect.FontStyle = GraphABC.FontStyleType.fsBold;
          rect.FontName = "Times";
          rect.Text = "Конец игры!";
          break;
        }
      }
    }
    
    public static bool _rtlinitialized;
    public static void __init__()
    {
      // The flag makes every call after the first do nothing.
      if (_rtlinitialized)
        return ;
      _rtlinitialized = true;
      PABCSystem.PABCSystem.IsConsoleApplication = false;
      PABCSystem.PABCSystem.__CONFIG__.Add("locale", "ru");
      PABCSystem.PABCSystem.__CONFIG__.Add("full_locale", "ru-RU");
      // The modules start in this order, from the system runtime to the object layer.
      PABCSystem_implementation______.PABCSystem_implementation______.__init__();
      PABCExtensions_implementation______.PABCExtensions_implementation______.__init__();
      __RedirectIOMode_implementation______.__RedirectIOMode_implementation______.__init__();
      GraphABCHelper_implementation______.GraphABCHelper_implementation______.__init__();
      GraphABC_implementation______.GraphABC_implementation______.__init__();
      ABCObjects_implementation______.ABCObjects_implementation______.__init__();
    }
    
    public static void __init_constants__()
    {
    }
  }
}
