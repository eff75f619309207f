/*
 * Plays one-shot speech babble for a line of dialogue through FMOD. Each constructor builds a
 * Sound from the path the speech config gives for the speaker name with "ALT" appended, sets a
 * flavour and a length parameter, and plays it once. The CharAudioConfig overloads skip silent
 * messages and also set either a seed from the speaker name or a fixed morph. A null flavour
 * config falls back to a default asset loaded once from Resources.
 */
using UnityEngine;
using FMODUnity;
using FMOD.Studio;

public class SpeechSound
{
    private static readonly string SeedParameter = "Seed";
    private static readonly string MorphParameter = "Morph";
    private static readonly string FlavourParameter = "Flavour";
    private static readonly string LengthParameter = "Length";

    /// <summary>
    /// Length is message.Length / 90 in float division. For example, 45 characters give 0.5, and
    /// messages longer than 90 characters give values above 1.
    /// </summary>
    private static readonly float MaxLength = 90;

    private Sound speech;

    public SpeechSound(CharAudioConfig config, SpeechFlavourConfig flavourConfig, string message, string speakerName = "")
    {
        if(flavourConfig == null)
        {
            flavourConfig = DefaultSpeechFlavour;
        }

        // Returning here leaves speech null and nothing is played.
        if (AudioUtil.IsSilent(message))
        {
            return;
        }

        speech = new Sound(config.speechConfig.GetPath(speakerName + "ALT"));

        speech.SetParameter(FlavourParameter, flavourConfig.flavourID);
        SoundSystem.Log("Message length is " + message.Length + " mapped to " + message.Length / MaxLength);
        speech.SetParameter(LengthParameter, message.Length / MaxLength);

        // Seed and Morph are alternatives: a seeded voice gets its seed from the speaker name and
        // no morph value.
        if(config.useSeed)
        {
            speech.SetParameter(SeedParameter, AudioUtil.StringToFraction(speakerName));
        }
        else
        {
            speech.SetParameter(MorphParameter, config.morph);
        }

        speech.PlayOneShot();
    }



    public SpeechSound(CharAudioConfig config, int flavourID, string message, string speakerName = "")
    {
        if (AudioUtil.IsSilent(message))
        {
            return;
        }

        speech = new Sound(config.speechConfig.GetPath(speakerName + "ALT"));

        speech.SetParameter(FlavourParameter, flavourID);
        SoundSystem.Log("Message length is " + message.Length + " mapped to " + message.Length / MaxLength);
        speech.SetParameter(LengthParameter, message.Length / MaxLength);

        if (config.useSeed)
        {
            speech.SetParameter(SeedParameter, AudioUtil.StringToFraction(speakerName));
        }
        else
        {
            speech.SetParameter(MorphParameter, config.morph);
        }

        speech.PlayOneShot();
    }

    /// <summary>
    /// This overload and the next one have no silence check, so every message makes a sound.
    /// </summary>
    public SpeechSound(SpeechAudioConfig config, SpeechFlavourConfig flavourConfig, string message, string speakerName = "")
    {
        if (flavourConfig == null)
        {
            flavourConfig = DefaultSpeechFlavour;
        }

        speech = new Sound(config.GetPath(speakerName + "ALT"));

        speech.SetParameter(FlavourParameter, flavourConfig.flavourID);
        SoundSystem.Log("Message length is " + message.Length + " mapped to " + message.Length / MaxLength);
        speech.SetParameter(LengthParameter, message.Length / MaxLength);


        speech.PlayOneShot();
    }

    public SpeechSound(SpeechAudioConfig config, int flavourID, string message, string speakerName = "")
    {
        speech = new Sound(config.GetPath(speakerName + "ALT"));


        speech.SetParameter(FlavourParameter, flavourID);
        SoundSystem.Log("Message length is " + message.Length + " mapped to " + message.Length / MaxLength);
        speech.SetParameter(LengthParameter, message.Length / MaxLength);


        speech.PlayOneShot();
    }

    /// <summary>
    /// Cached after the first Resources.Load so later fallbacks reuse the same asset.
    /// </summary>
    private static SpeechFlavourConfig defaultSpeechFlavour;
    private static SpeechFlavourConfig DefaultSpeechFlavour
    {
        get
        {
            if(defaultSpeechFlavour == null)
            {
                defaultSpeechFlavour = Resources.Load<SpeechFlavourConfig>("Audio/Default_Flavour_Config");
            }
            return defaultSpeechFlavour;
        }
    }
}
