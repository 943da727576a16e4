/*
 * Holds the BepInEx config entries that the patches read, each defaulting to -1 as a "keep the
 * game's value" marker. Initialize must run before any patch reads an entry, because every
 * property stays null until it has bound them. Pitch entries share one section and description
 * through BindPitch, and timer entries sit in "Enemy Timers" and "Masked Infection". Patches read
 * .Value each time they run, so a changed entry value is seen on the next read.
 */
using BepInEx.Configuration;

namespace EnemyPitchPatch
{
    public static class EnemyPitchSettings
    {
        /// <summary>
        /// One pitch multiplier per enemy kind, read by EnemyPitchPatch.GetPitch and written
        /// straight to AudioSource.pitch unless it is -1.
        /// </summary>
        public static ConfigEntry<float> HoarderBug { get; private set; }
        public static ConfigEntry<float> Bracken { get; private set; }
        public static ConfigEntry<float> CoilHead { get; private set; }
        public static ConfigEntry<float> Jester { get; private set; }
        public static ConfigEntry<float> GhostGirl { get; private set; }
        public static ConfigEntry<float> Masked { get; private set; }
        public static ConfigEntry<float> Barber { get; private set; }
        public static ConfigEntry<float> Nutcracker { get; private set; }
        public static ConfigEntry<float> Thumper { get; private set; }
        public static ConfigEntry<float> Spider { get; private set; }
        public static ConfigEntry<float> SnareFlea { get; private set; }
        public static ConfigEntry<float> EarthLeviathan { get; private set; }
        public static ConfigEntry<float> ForestKeeper { get; private set; }
        public static ConfigEntry<float> EyelessDog { get; private set; }
        public static ConfigEntry<float> BaboonHawk { get; private set; }
        public static ConfigEntry<float> KidnapperFox { get; private set; }
        public static ConfigEntry<float> Butler { get; private set; }
        public static ConfigEntry<float> TulipSnake { get; private set; }
        public static ConfigEntry<float> Manticoil { get; private set; }
        public static ConfigEntry<float> CircuitBees { get; private set; }
        public static ConfigEntry<float> Locusts { get; private set; }

        /// <summary>
        /// Timing overrides. EnemyTimePatch ignores any negative value and floors other values at
        /// 0.1. The Masked getters treat only exactly -1 as the default and clamp other negatives
        /// to 0.
        /// </summary>
        public static ConfigEntry<float> BarberStepInterval { get; private set; }
        public static ConfigEntry<float> JesterWindupTime { get; private set; }
        public static ConfigEntry<float> MaskedApproachDuration { get; private set; }
        public static ConfigEntry<float> MaskedGlowDuration { get; private set; }
        public static ConfigEntry<float> MaskedInfectionDuration { get; private set; }

        /// <summary>
        /// Called from Plugin.Awake before PatchAll, so the entries exist by the time the first
        /// patched method runs. Bind returns the saved value when the key is already in the config
        /// file.
        /// </summary>
        public static void Initialize(ConfigFile config)
        {
            HoarderBug = BindPitch(config, "Enemy Pitch", "HoarderBug");
            Bracken = BindPitch(config, "Enemy Pitch", "Bracken");
            CoilHead = BindPitch(config, "Enemy Pitch", "CoilHead");
            Jester = BindPitch(config, "Enemy Pitch", "Jester");
            GhostGirl = BindPitch(config, "Enemy Pitch", "GhostGirl");
            Masked = BindPitch(config, "Enemy Pitch", "Masked");
            Barber = BindPitch(config, "Enemy Pitch", "Barber");
            Nutcracker = BindPitch(config, "Enemy Pitch", "Nutcracker");
            Thumper = BindPitch(config, "Enemy Pitch", "Thumper");
            Spider = BindPitch(config, "Enemy Pitch", "Spider");
            SnareFlea = BindPitch(config, "Enemy Pitch", "SnareFlea");
            EarthLeviathan = BindPitch(config, "Enemy Pitch", "EarthLeviathan");
            ForestKeeper = BindPitch(config, "Enemy Pitch", "ForestKeeper");
            EyelessDog = BindPitch(config, "Enemy Pitch", "EyelessDog");
            BaboonHawk = BindPitch(config, "Enemy Pitch", "BaboonHawk");
            KidnapperFox = BindPitch(config, "Enemy Pitch", "KidnapperFox");
            Butler = BindPitch(config, "Enemy Pitch", "Butler");
            TulipSnake = BindPitch(config, "Enemy Pitch", "TulipSnake");
            Manticoil = BindPitch(config, "Enemy Pitch", "Manticoil");
            CircuitBees = BindPitch(config, "Enemy Pitch", "CircuitBees");
            Locusts = BindPitch(config, "Enemy Pitch", "Locusts");

            // Section and key together identify the stored setting, so renaming either starts a
            // fresh entry at -1 and leaves earlier user values behind.
            BarberStepInterval = config.Bind(
                "Enemy Timers",
                "BarberStepInterval",
                -1f,
                "Clay Surgeon step interval in seconds. -1 keeps the original."
            );

            JesterWindupTime = config.Bind(
                "Enemy Timers",
                "JesterWindupTime",
                -1f,
                "Jester windup duration in seconds. -1 keeps the original."
            );

            // The three defaults named in these descriptions are the same literals that
            // MaskedCutsceneTimePatch looks for and replaces.
            MaskedApproachDuration = config.Bind(
                "Masked Infection",
                "ApproachDuration",
                -1f,
                "Override the original 0.3 second wait. -1 keeps the original."
            );

            MaskedGlowDuration = config.Bind(
                "Masked Infection",
                "GlowDuration",
                -1f,
                "Override the original 1.2 second wait. -1 keeps the original."
            );

            MaskedInfectionDuration = config.Bind(
                "Masked Infection",
                "InfectionDuration",
                -1f,
                "Override the original 1.5 second wait. -1 keeps the original."
            );
        }

        /// <summary>
        /// Gives every pitch entry the same -1 default and the same description; only the section
        /// and key differ between calls.
        /// </summary>
        private static ConfigEntry<float> BindPitch(
            ConfigFile config,
            string section,
            string key
        )
        {
            return config.Bind(
                section,
                key,
                -1f,
                "Audio pitch multiplier. -1 keeps the original pitch; any other value sets the pitch."
            );
        }
    }
}
