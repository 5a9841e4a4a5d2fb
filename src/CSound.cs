/*
 * Reads text aloud through a SAPI SpVoice. The constructor collects the installed voice names,
 * picks a fixed voice, then applies the saved voice name and rate from the settings. Play clears
 * queued speech and speaks at the rate held in a static field, which all instances share. Stop,
 * Puse and Contine forward to the voice, and WriteLog appends error text to a log file.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections;
using System.IO;
using System.Text;


namespace dravoVel
{
  class CSound
  {
    public CSound()
    {
      try
      {
        //读取阅读者名称
        foreach ( SpeechLib.ISpeechObjectToken so in vox.GetVoices(string.Empty,string.Empty) )
        {
          _al.Add(so.GetAttribute("Name"));
        }

        SayPerson = "Microsoft Simplified Chinese";
        // If this lookup throws, control jumps to the outer catch, so the saved settings below are
        // never loaded.
        vox.Voice = vox.GetVoices("Name=" + SayPerson , "Language=409").Item(0);

        //从设置读取阅读者信息和阅读速度
        try
        {
          // Assigning SayPerson runs its setter, which switches the voice; if that throws,
          // RateOfSpeech is skipped and keeps its default of 3.
          SayPerson = Properties.Settings.Default.person;
          RateOfSpeech = Properties.Settings.Default.RateOfSpeech;
        }
        catch (Exception ee )
        {
          WriteLog( ee.StackTrace + "sound-loadsetting" );
        }
      }
      catch ( Exception ex )
      {
        WriteLog( ex.Message );
      }
    }

    ArrayList _al = new ArrayList();
    
    public ArrayList SpeechObjectToken
    {
      get { return _al; }
    }

    /// <summary>
    /// 阅读速度
    /// </summary>
    internal static int _RateOfSpeech = 3;
    /// <summary>
    /// The backing field is static, so setting the rate on one instance changes it for every
    /// instance.
    /// </summary>
    public int RateOfSpeech
    {
      get { return _RateOfSpeech; }
      set { _RateOfSpeech = value; }
    }

    /// <summary>
    /// 错误日志
    /// </summary>
    /// <param name="strData"></param>
    [MethodImpl( MethodImplOptions.Synchronized )]
    internal static void WriteLog( String strData )
    {
      try
      {
        // The log is appended in the system directory, which usually needs write rights; a failure
        // to write it is ignored, so the program still runs.
        String path = Environment.SystemDirectory + @"\\dravoVellog.log";
        // The true argument appends rather than overwrites, and GB2312 lets the Chinese log
        // messages be written.
        StreamWriter output = new StreamWriter(path, true, Encoding.GetEncoding("GB2312"));
        output.WriteLine( strData );
        output.Flush();
        output.Close();
        output.Dispose();
      }
      catch ( Exception )
      {
      }
    }

    SpeechLib.SpVoice vox = new SpeechLib.SpVoiceClass();

    public void Play( String msg )
    {
      // SAPI rates run from -10 to 10, with 0 as normal speed.
      vox.Rate = _RateOfSpeech;
      
      // Speaking empty text with the purge flag drops any speech still queued or playing before
      // the new text starts.
      vox.Speak( "",
          SpeechLib.SpeechVoiceSpeakFlags.SVSFPurgeBeforeSpeak );
      // Speaking synchronously returns once the text is read, so the program doesn't end before it.
      vox.Speak( msg,
                SpeechLib.SpeechVoiceSpeakFlags.SVSFDefault );
    }

    public void Stop()
    {
      try
      {
        vox.Speak( "",
          SpeechLib.SpeechVoiceSpeakFlags.SVSFPurgeBeforeSpeak );
      }
      catch (Exception ex)
      {
        WriteLog( ex.Message );
      }
    }

    String sayperson = "";

    public string SayPerson
    {
      get { return sayperson; }
      set
      {
        sayperson = value;
        // The setter does not catch errors from the lookup, so they reach the caller; the
        // constructor catches them itself.
        vox.Voice = vox.GetVoices("Name=" + SayPerson, String.Empty).Item(0);
      }
    }

    public void Puse()
    {
      try
      {
        vox.Pause();
      }
      catch (Exception ex)
      {
        WriteLog( ex.Message );
      }
    }

    public void Contine()
    {
      try
      {
        vox.Resume();
      }
      catch (Exception ex)
      {
        WriteLog( ex.Message );
      }
    }
  }
}
