/*
 * Command-line entry point. "/SAY text" reads the text aloud, and "/P name" saves a voice name for
 * later runs.
 */
using System;
using System.Windows.Forms;

namespace dravoVel
{
  static class Program
  {
    /// <summary>
    /// 应用程序的主入口点。
    /// </summary>
    [STAThread]
    static void Main(string[] args)
    {
      // Both a switch and a value are required, so a lone "/SAY" only shows the usage message. An
      // unknown switch is logged and then ignored.
      if( args.Length > 1 && string.Empty != args[0] )
      {
        CSound.WriteLog( "启动dravoVel:" + args[0] );
        switch ( args[0].ToUpper() )
        {
          case "/SAY":
            Start(strMasage:args[1]);
          break;
          case "/P":
            Properties.Settings.Default.person = args[1];
            Properties.Settings.Default.Save();
            break;
        }
      }
      else
      {
        MessageBox.Show("缺少必须的参数:/SAY阅读内容。/P name 指定阅读者");
      }
    }

    private static void Start(string strMasage)
    {
      try
      {
        // The constructor catches its own errors, so this catch mostly sees failures from Play.
        CSound f = new CSound();
        f.Play(strMasage);
      }
      catch (Exception e)
      {
        CSound.WriteLog(e.Message + e.StackTrace + "  遇到异常汇报");
      }
    }
  }
}
