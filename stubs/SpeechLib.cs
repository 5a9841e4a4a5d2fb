// Stand-in for SAPI's SpeechLib COM interop, which these machines lack; it is no speech engine.
// It holds two installed voices and "speaks" a text by writing one line to standard output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace SpeechLib
{
  public enum SpeechVoiceSpeakFlags { SVSFDefault = 0, SVSFPurgeBeforeSpeak = 2 }

  public interface ISpeechObjectToken
  {
    string GetAttribute( string AttributeName );
  }

  public interface ISpeechObjectTokens : IEnumerable
  {
    ISpeechObjectToken Item( int Index );
  }

  public interface SpVoice
  {
    ISpeechObjectToken Voice { get; set; }
    int Rate { get; set; }
    ISpeechObjectTokens GetVoices( string RequiredAttributes, string OptionalAttributes );
    int Speak( string Text, SpeechVoiceSpeakFlags Flags );
    void Pause();
    void Resume();
  }

  class Token : Dictionary<string, string>, ISpeechObjectToken
  {
    public string GetAttribute( string AttributeName )
    {
      string value;
      return TryGetValue( AttributeName, out value ) ? value : "";
    }
  }

  class Tokens : List<ISpeechObjectToken>, ISpeechObjectTokens
  {
    // Throws when no token is at Index, as SAPI's does.
    public ISpeechObjectToken Item( int Index ) { return this[Index]; }
  }

  public class SpVoiceClass : SpVoice
  {
    static readonly Token[] installed = {
      new Token { { "Name", "Microsoft Simplified Chinese" }, { "Language", "804" } },
      new Token { { "Name", "Microsoft Sam" }, { "Language", "409" } } };

    public ISpeechObjectToken Voice { get; set; } = installed[0];
    public int Rate { get; set; }

    // Keeps the voices that match every Key=Value of RequiredAttributes; in SAPI the optional ones
    // only order the matches, so they are left unused here.
    public ISpeechObjectTokens GetVoices( string RequiredAttributes, string OptionalAttributes )
    {
      string[][] pairs = RequiredAttributes.Split( new[] { ';' }, StringSplitOptions.RemoveEmptyEntries )
        .Select( pair => pair.Split( new[] { '=' }, 2 ) ).ToArray();
      Tokens found = new Tokens();
      found.AddRange( installed.Where( t => pairs.All( kv => t.GetAttribute( kv[0] ) == kv[1] ) ) );
      return found;
    }

    public int Speak( string Text, SpeechVoiceSpeakFlags Flags )
    {
      if ( Text != "" )
        Console.WriteLine( Voice.GetAttribute( "Name" ) + " (rate " + Rate + "): " + Text );
      return 0;
    }

    // No audio device here: nothing to pause or resume.
    public void Pause() { }
    public void Resume() { }
  }
}
