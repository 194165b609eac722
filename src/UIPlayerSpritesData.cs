/*
 * Maps string ids, built from a team name, an optional "_away" suffix and, for heads, a skin-tone
 * suffix, to sprites and colours held in inspector arrays, so that UI code can assemble a player
 * from body, head, arm, leg and colour parts. Awake keeps the first object alive across scene
 * loads, records it in a static field and fills six dictionaries once from fixed array indexes;
 * later copies destroy themselves. The Get methods then read those dictionaries, logging a warning
 * and returning the entry keyed "default" on any miss. Callers reach the shared object through
 * GetInstance, which returns something only after that first Awake has run. A context-menu command
 * sorts the arrays by asset name in the editor, so that art can be lined up with the hard-coded
 * indexes.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Because of ExecuteInEditMode, Awake also runs in the editor, so the lookup tables get built
/// there too.
/// </summary>
[ExecuteInEditMode]
public class UIPlayerSpritesData : MonoBehaviour {

    /// <summary>
    /// This holds the first instance to reach Awake. Any later copy destroys itself, so this field
    /// never changes once set.
    /// </summary>
    private static UIPlayerSpritesData Instance;

    //WARNING: Order of these becomes important when dealing with indexes in scripts
    public Sprite[] playerSpritesBody;
    /// <summary>
    /// Only the skin-tone suffix in the id decides which of the four head arrays serves a lookup.
    /// This array also backs the bare "default" key, so every head miss, whatever tone was asked
    /// for, ends up reading this array at index 0.
    /// </summary>
    public Sprite[] playerSpritesHeadEuropean;
    public Sprite[] playerSpritesHeadAfrican;
    public Sprite[] playerSpritesHeadAsian;
    public Sprite[] playerSpritesHeadLatino;
    /// <summary>
    /// Legs are keyed like bodies, but past the first block their indexes differ. Detroit, tdhero
    /// and random read 80 to 84 here, against 88 to 92 in the body array, so the two arrays must
    /// not be assumed to line up index for index.
    /// </summary>
    public Sprite[] playerSpritesLegs;
    /// <summary>
    /// This one array holds two kinds of sprite: skin-tone arms at the low indexes and team sleeves
    /// from index 6 onward. Both come back through GetArmSprite, and the only thing that tells them
    /// apart is whether the id starts with "sleeve_".
    /// </summary>
    public Sprite[] playerSpritesArms;


    //TEAM COLORS
    public Color[] teamColorsMain;
    /// <summary>
    /// The colour tables read this array at exactly the same index as teamColorsMain for each id,
    /// so a team's main and support colours must sit at matching positions. That order is not the
    /// team order of the sprite arrays: buffalo is body index 2 but colour index 18.
    /// </summary>
    public Color[] teamColorsSupport;

    //Dictionaries have an ID, we grab the sprite by ID 
    //Set up in code instead of Unity Editor, that would be a nightmare

    Dictionary<string, Sprite> bodies;
    /// <summary>
    /// A single table covers all four skin tones, kept apart by the tone suffix in each key. It
    /// ends up with 277 keys: 70 built from the European array (counting the bare "default") and 69
    /// from each of the other three.
    /// </summary>
    Dictionary<string, Sprite> heads;
    /// <summary>
    /// No key here carries an "_away" suffix, so a team's home and away kits share one sleeve
    /// sprite. A caller holding "miami_away" has to drop the suffix and ask for "sleeve_miami".
    /// </summary>
    Dictionary<string, Sprite> arms;
    /// <summary>
    /// Uses exactly the same key strings as bodies, so one team id can be passed unchanged to both
    /// GetBodySprite and GetLegSprite.
    /// </summary>
    Dictionary<string, Sprite> legs;

    //Colors  
    Dictionary<string, Color> colorsMain;
    /// <summary>
    /// Each colour table ends with 68 keys: a home id and an away id for default plus each of the
    /// 33 teams, 34 colours in all.
    /// </summary>
    Dictionary<string, Color> colorsSupport;



    /// <summary>
    /// The first object keeps itself across scene loads and builds the tables once. Any later
    /// duplicate, for example from reloading the scene that holds it, is destroyed, so the tables
    /// are never rebuilt.
    /// </summary>
    void Awake() {
        // Instance must be set before the tables are built. If CreateDictionaries throws, Instance
        // still points at this object, but the tables are left partly filled or null.
        if (Instance == null) {
            // The null check uses Unity's overloaded ==, so a former instance whose object has
            // been destroyed also counts as null. A later object would then pass the check,
            // replace the stored reference and build its own tables.
            Instance = this;
			// Unity keeps only root GameObjects across scene loads, so this object must sit at the
			// root of its scene for the tables to survive a scene change.
			DontDestroyOnLoad    (gameObject);

            // Each table is assigned a fresh Dictionary before it is filled. If this method were
            // ever called a second time, it would replace the tables rather than add to them, so
            // Add would not throw on keys from the first build.
            CreateDictionaries();

        } else {
			// Destroy is deferred to the end of the frame. Until then the duplicate still exists,
			// but it never builds its own tables.
			Destroy(gameObject);
		}
    }

    /// <summary>
    /// This builds every id-to-asset table from the inspector arrays. Each array must be at least
    /// as long as the largest index it is read at, or an IndexOutOfRangeException stops the build
    /// partway: body 93, each head array 81, arms 123, legs 85, and both colour arrays 34.
    /// Dictionary.Add throws on a duplicate key, so every id must appear only once per table.
    /// </summary>
    void CreateDictionaries() {

        //BODIES
        bodies = new Dictionary<string, Sprite>();
        // Body keys are the team id for the home kit and team id plus "_away" for the away kit.
        // For example, "miami" reads index 4 and "miami_away" reads index 5. In the first block, a
        // team in slot n takes indexes 2n and 2n+1.
        bodies.Add("default", playerSpritesBody[0]);
        bodies.Add("default_away", playerSpritesBody[1]);
        // Buffalo is team slot 1, so its home body is 2×1 = 2 and its away body is 3. The run
        // continues in this fixed team order up to seattle at slot 31.
        bodies.Add("buffalo", playerSpritesBody[2]);
        bodies.Add("buffalo_away", playerSpritesBody[3]);
        bodies.Add("miami", playerSpritesBody[4]);
        bodies.Add("miami_away", playerSpritesBody[5]);
        bodies.Add("newengland", playerSpritesBody[6]);
        bodies.Add("newengland_away", playerSpritesBody[7]);
        // newyork1 and newyork2 are two separate ids, at slots 4 and 5 (indexes 8 to 11). A bare
        // "newyork" is not a key, so it logs a warning and falls back to the default body.
        bodies.Add("newyork1", playerSpritesBody[8]);
        bodies.Add("newyork1_away", playerSpritesBody[9]);
        bodies.Add("newyork2", playerSpritesBody[10]);
        bodies.Add("newyork2_away", playerSpritesBody[11]);
        bodies.Add("baltimore", playerSpritesBody[12]);
        bodies.Add("baltimore_away", playerSpritesBody[13]);
        bodies.Add("cincinnati", playerSpritesBody[14]);
        bodies.Add("cincinnati_away", playerSpritesBody[15]);
        bodies.Add("cleveland", playerSpritesBody[16]);
        bodies.Add("cleveland_away", playerSpritesBody[17]);
        bodies.Add("pittsburgh", playerSpritesBody[18]);
        bodies.Add("pittsburgh_away", playerSpritesBody[19]);
        bodies.Add("huston", playerSpritesBody[20]);
        bodies.Add("huston_away", playerSpritesBody[21]);
        bodies.Add("indianapolis", playerSpritesBody[22]);
        bodies.Add("indianapolis_away", playerSpritesBody[23]);
        bodies.Add("jacksonville", playerSpritesBody[24]);
        bodies.Add("jacksonville_away", playerSpritesBody[25]);
        bodies.Add("tennessee", playerSpritesBody[26]);
        bodies.Add("tennessee_away", playerSpritesBody[27]);
        // One team traced across every table: denver is slot 14, giving body 28 and 29, head 28
        // and 29 in each tone array, legs 28 and 29, sleeve 14 + 5 = 19, and colour 31 in both
        // colour arrays.
        bodies.Add("denver", playerSpritesBody[28]);
        bodies.Add("denver_away", playerSpritesBody[29]);
        bodies.Add("kansas", playerSpritesBody[30]);
        bodies.Add("kansas_away", playerSpritesBody[31]);
        bodies.Add("oakland", playerSpritesBody[32]);
        bodies.Add("oakland_away", playerSpritesBody[33]);
        bodies.Add("sandiego", playerSpritesBody[34]);
        bodies.Add("sandiego_away", playerSpritesBody[35]);
        bodies.Add("dallas", playerSpritesBody[36]);
        bodies.Add("dallas_away", playerSpritesBody[37]);
        bodies.Add("philadelphia", playerSpritesBody[38]);
        bodies.Add("philadelphia_away", playerSpritesBody[39]);
        bodies.Add("washington", playerSpritesBody[40]);
        bodies.Add("washington_away", playerSpritesBody[41]);
        // Chicago is slot 21. "chicago_away" reads body 43 and legs 43, "chicago_away_european"
        // reads head 43, "sleeve_chicago" reads arm 26, and both colour tables read index 22.
        bodies.Add("chicago", playerSpritesBody[42]);
        bodies.Add("chicago_away", playerSpritesBody[43]);
        bodies.Add("greenbay", playerSpritesBody[44]);
        bodies.Add("greenbay_away", playerSpritesBody[45]);
        bodies.Add("minnesota", playerSpritesBody[46]);
        bodies.Add("minnesota_away", playerSpritesBody[47]);
        bodies.Add("atlanta", playerSpritesBody[48]);
        bodies.Add("atlanta_away", playerSpritesBody[49]);
        bodies.Add("carolina", playerSpritesBody[50]);
        bodies.Add("carolina_away", playerSpritesBody[51]);
        bodies.Add("neworlean", playerSpritesBody[52]);
        bodies.Add("neworlean_away", playerSpritesBody[53]);
        bodies.Add("tampabay", playerSpritesBody[54]);
        bodies.Add("tampabay_away", playerSpritesBody[55]);
        bodies.Add("arizona", playerSpritesBody[56]);
        bodies.Add("arizona_away", playerSpritesBody[57]);
        bodies.Add("stlouis", playerSpritesBody[58]);
        bodies.Add("stlouis_away", playerSpritesBody[59]);
        bodies.Add("sanfrancisco", playerSpritesBody[60]);
        bodies.Add("sanfrancisco_away", playerSpritesBody[61]);
        bodies.Add("seattle", playerSpritesBody[62]);
        // Seattle, slot 31, closes the paired run at 2×31 = 62 and 63. Detroit below restarts the
        // same even/odd pairing at its own index rather than continuing from 64.
        bodies.Add("seattle_away", playerSpritesBody[63]);

        //NEW
        bodies.Add("detroit", playerSpritesBody[88]);
        // Detroit's away body is 89, while its away head is 77 in each tone array, its sleeve is
        // 117 and its away legs are 81. A team's position therefore has to be set separately in
        // every array.
        bodies.Add("detroit_away", playerSpritesBody[89]);

        //NEW Tier 3
        bodies.Add("tdhero", playerSpritesBody[90]);
        // tdhero keeps the home/away pairing at 90 and 91, and unlike "random" it is given an
        // entry in every table, colours included.
        bodies.Add("tdhero_away", playerSpritesBody[91]);
        // "random" has no "_away" entry, so a "random_away" lookup takes the default body and logs
        // a warning.
        bodies.Add("random", playerSpritesBody[92]);

        //HEADS
        heads = new Dictionary<string, Sprite>();
        //Europeans
        heads.Add("default", playerSpritesHeadEuropean[0]);
        // Head keys are team, then "_away" if needed, then the skin tone: "buffalo_away_african"
        // means the Buffalo away head with the African tone. The same team-to-index layout is used
        // in all four skin-tone arrays.
        heads.Add("default_european", playerSpritesHeadEuropean[0]);
        // The tone-suffixed default keys repeat the team layout at 0 and 1. As a result,
        // "default_european" and the bare "default" return the very same sprite.
        heads.Add("default_away_european", playerSpritesHeadEuropean[1]);
        // For "buffalo_away_european", slot 1 gives 2×1+1 = 3, the same index its away body reads
        // in playerSpritesBody.
        heads.Add("buffalo_european", playerSpritesHeadEuropean[2]);
        heads.Add("buffalo_away_european", playerSpritesHeadEuropean[3]);
        heads.Add("miami_european", playerSpritesHeadEuropean[4]);
        heads.Add("miami_away_european", playerSpritesHeadEuropean[5]);
        heads.Add("newengland_european", playerSpritesHeadEuropean[6]);
        heads.Add("newengland_away_european", playerSpritesHeadEuropean[7]);
        heads.Add("newyork1_european", playerSpritesHeadEuropean[8]);
        heads.Add("newyork1_away_european", playerSpritesHeadEuropean[9]);
        heads.Add("newyork2_european", playerSpritesHeadEuropean[10]);
        heads.Add("newyork2_away_european", playerSpritesHeadEuropean[11]);
        heads.Add("baltimore_european", playerSpritesHeadEuropean[12]);
        heads.Add("baltimore_away_european", playerSpritesHeadEuropean[13]);
        heads.Add("cincinnati_european", playerSpritesHeadEuropean[14]);
        heads.Add("cincinnati_away_european", playerSpritesHeadEuropean[15]);
        heads.Add("cleveland_european", playerSpritesHeadEuropean[16]);
        heads.Add("cleveland_away_european", playerSpritesHeadEuropean[17]);
        heads.Add("pittsburgh_european", playerSpritesHeadEuropean[18]);
        heads.Add("pittsburgh_away_european", playerSpritesHeadEuropean[19]);
        // huston is slot 10, so every tone array holds its home head at 20 and its away head at
        // 21, the same numbers its body and legs use.
        heads.Add("huston_european", playerSpritesHeadEuropean[20]);
        heads.Add("huston_away_european", playerSpritesHeadEuropean[21]);
        heads.Add("indianapolis_european", playerSpritesHeadEuropean[22]);
        heads.Add("indianapolis_away_european", playerSpritesHeadEuropean[23]);
        heads.Add("jacksonville_european", playerSpritesHeadEuropean[24]);
        heads.Add("jacksonville_away_european", playerSpritesHeadEuropean[25]);
        heads.Add("tennessee_european", playerSpritesHeadEuropean[26]);
        heads.Add("tennessee_away_european", playerSpritesHeadEuropean[27]);
        heads.Add("denver_european", playerSpritesHeadEuropean[28]);
        heads.Add("denver_away_european", playerSpritesHeadEuropean[29]);
        heads.Add("kansas_european", playerSpritesHeadEuropean[30]);
        heads.Add("kansas_away_european", playerSpritesHeadEuropean[31]);
        heads.Add("oakland_european", playerSpritesHeadEuropean[32]);
        heads.Add("oakland_away_european", playerSpritesHeadEuropean[33]);
        heads.Add("sandiego_european", playerSpritesHeadEuropean[34]);
        heads.Add("sandiego_away_european", playerSpritesHeadEuropean[35]);
        heads.Add("dallas_european", playerSpritesHeadEuropean[36]);
        heads.Add("dallas_away_european", playerSpritesHeadEuropean[37]);
        heads.Add("philadelphia_european", playerSpritesHeadEuropean[38]);
        heads.Add("philadelphia_away_european", playerSpritesHeadEuropean[39]);
        heads.Add("washington_european", playerSpritesHeadEuropean[40]);
        heads.Add("washington_away_european", playerSpritesHeadEuropean[41]);
        heads.Add("chicago_european", playerSpritesHeadEuropean[42]);
        heads.Add("chicago_away_european", playerSpritesHeadEuropean[43]);
        heads.Add("greenbay_european", playerSpritesHeadEuropean[44]);
        heads.Add("greenbay_away_european", playerSpritesHeadEuropean[45]);
        heads.Add("minnesota_european", playerSpritesHeadEuropean[46]);
        heads.Add("minnesota_away_european", playerSpritesHeadEuropean[47]);
        heads.Add("atlanta_european", playerSpritesHeadEuropean[48]);
        heads.Add("atlanta_away_european", playerSpritesHeadEuropean[49]);
        heads.Add("carolina_european", playerSpritesHeadEuropean[50]);
        heads.Add("carolina_away_european", playerSpritesHeadEuropean[51]);
        heads.Add("neworlean_european", playerSpritesHeadEuropean[52]);
        heads.Add("neworlean_away_european", playerSpritesHeadEuropean[53]);
        heads.Add("tampabay_european", playerSpritesHeadEuropean[54]);
        heads.Add("tampabay_away_european", playerSpritesHeadEuropean[55]);
        heads.Add("arizona_european", playerSpritesHeadEuropean[56]);
        heads.Add("arizona_away_european", playerSpritesHeadEuropean[57]);
        heads.Add("stlouis_european", playerSpritesHeadEuropean[58]);
        heads.Add("stlouis_away_european", playerSpritesHeadEuropean[59]);
        heads.Add("sanfrancisco_european", playerSpritesHeadEuropean[60]);
        heads.Add("sanfrancisco_away_european", playerSpritesHeadEuropean[61]);
        heads.Add("seattle_european", playerSpritesHeadEuropean[62]);
        // The European run of team pairs ends here at 63. The last three European keys read 76 to
        // 80.
        heads.Add("seattle_away_european", playerSpritesHeadEuropean[63]);

        //NEW
        heads.Add("detroit_european", playerSpritesHeadEuropean[76]);
        // Detroit's heads sit at 76 and 77 in each tone array, not at detroit's 88 and 89 in the
        // body array. Past seattle, a head index cannot be worked out from a body index.
        heads.Add("detroit_away_european", playerSpritesHeadEuropean[77]);

        //NEW Tier 3
        heads.Add("tdhero_european", playerSpritesHeadEuropean[78]);
        heads.Add("tdhero_away_european", playerSpritesHeadEuropean[79]);
        // Heads have no away variant of "random" in any tone. "random_away_european" therefore
        // misses, logs a warning and returns the European default head.
        heads.Add("random_european", playerSpritesHeadEuropean[80]);

        //African
        heads.Add("default_african", playerSpritesHeadAfrican[0]);
        // The African block reuses the European indexes key for key; only the suffix and the
        // source array change. A team added to one tone has to be added at the same index in all
        // four blocks, or requests for the other tones fall back to the European default.
        heads.Add("default_away_african", playerSpritesHeadAfrican[1]);
        heads.Add("buffalo_african", playerSpritesHeadAfrican[2]);
        heads.Add("buffalo_away_african", playerSpritesHeadAfrican[3]);
        heads.Add("miami_african", playerSpritesHeadAfrican[4]);
        heads.Add("miami_away_african", playerSpritesHeadAfrican[5]);
        heads.Add("newengland_african", playerSpritesHeadAfrican[6]);
        heads.Add("newengland_away_african", playerSpritesHeadAfrican[7]);
        heads.Add("newyork1_african", playerSpritesHeadAfrican[8]);
        heads.Add("newyork1_away_african", playerSpritesHeadAfrican[9]);
        heads.Add("newyork2_african", playerSpritesHeadAfrican[10]);
        heads.Add("newyork2_away_african", playerSpritesHeadAfrican[11]);
        heads.Add("baltimore_african", playerSpritesHeadAfrican[12]);
        heads.Add("baltimore_away_african", playerSpritesHeadAfrican[13]);
        heads.Add("cincinnati_african", playerSpritesHeadAfrican[14]);
        heads.Add("cincinnati_away_african", playerSpritesHeadAfrican[15]);
        heads.Add("cleveland_african", playerSpritesHeadAfrican[16]);
        heads.Add("cleveland_away_african", playerSpritesHeadAfrican[17]);
        // Pittsburgh is slot 9, so its home head is 2×9 = 18 and its away head 19, the same in
        // every tone array.
        heads.Add("pittsburgh_african", playerSpritesHeadAfrican[18]);
        heads.Add("pittsburgh_away_african", playerSpritesHeadAfrican[19]);
        heads.Add("huston_african", playerSpritesHeadAfrican[20]);
        heads.Add("huston_away_african", playerSpritesHeadAfrican[21]);
        heads.Add("indianapolis_african", playerSpritesHeadAfrican[22]);
        heads.Add("indianapolis_away_african", playerSpritesHeadAfrican[23]);
        heads.Add("jacksonville_african", playerSpritesHeadAfrican[24]);
        heads.Add("jacksonville_away_african", playerSpritesHeadAfrican[25]);
        heads.Add("tennessee_african", playerSpritesHeadAfrican[26]);
        heads.Add("tennessee_away_african", playerSpritesHeadAfrican[27]);
        heads.Add("denver_african", playerSpritesHeadAfrican[28]);
        heads.Add("denver_away_african", playerSpritesHeadAfrican[29]);
        heads.Add("kansas_african", playerSpritesHeadAfrican[30]);
        heads.Add("kansas_away_african", playerSpritesHeadAfrican[31]);
        heads.Add("oakland_african", playerSpritesHeadAfrican[32]);
        heads.Add("oakland_away_african", playerSpritesHeadAfrican[33]);
        heads.Add("sandiego_african", playerSpritesHeadAfrican[34]);
        heads.Add("sandiego_away_african", playerSpritesHeadAfrican[35]);
        heads.Add("dallas_african", playerSpritesHeadAfrican[36]);
        heads.Add("dallas_away_african", playerSpritesHeadAfrican[37]);
        heads.Add("philadelphia_african", playerSpritesHeadAfrican[38]);
        heads.Add("philadelphia_away_african", playerSpritesHeadAfrican[39]);
        heads.Add("washington_african", playerSpritesHeadAfrican[40]);
        heads.Add("washington_away_african", playerSpritesHeadAfrican[41]);
        heads.Add("chicago_african", playerSpritesHeadAfrican[42]);
        heads.Add("chicago_away_african", playerSpritesHeadAfrican[43]);
        heads.Add("greenbay_african", playerSpritesHeadAfrican[44]);
        heads.Add("greenbay_away_african", playerSpritesHeadAfrican[45]);
        heads.Add("minnesota_african", playerSpritesHeadAfrican[46]);
        heads.Add("minnesota_away_african", playerSpritesHeadAfrican[47]);
        heads.Add("atlanta_african", playerSpritesHeadAfrican[48]);
        heads.Add("atlanta_away_african", playerSpritesHeadAfrican[49]);
        heads.Add("carolina_african", playerSpritesHeadAfrican[50]);
        heads.Add("carolina_away_african", playerSpritesHeadAfrican[51]);
        heads.Add("neworlean_african", playerSpritesHeadAfrican[52]);
        heads.Add("neworlean_away_african", playerSpritesHeadAfrican[53]);
        heads.Add("tampabay_african", playerSpritesHeadAfrican[54]);
        heads.Add("tampabay_away_african", playerSpritesHeadAfrican[55]);
        heads.Add("arizona_african", playerSpritesHeadAfrican[56]);
        heads.Add("arizona_away_african", playerSpritesHeadAfrican[57]);
        heads.Add("stlouis_african", playerSpritesHeadAfrican[58]);
        heads.Add("stlouis_away_african", playerSpritesHeadAfrican[59]);
        heads.Add("sanfrancisco_african", playerSpritesHeadAfrican[60]);
        heads.Add("sanfrancisco_away_african", playerSpritesHeadAfrican[61]);
        heads.Add("seattle_african", playerSpritesHeadAfrican[62]);
        heads.Add("seattle_away_african", playerSpritesHeadAfrican[63]);

        //NEW
        heads.Add("detroit_african", playerSpritesHeadAfrican[76]);
        heads.Add("detroit_away_african", playerSpritesHeadAfrican[77]);

        //NEW Tier 3
        heads.Add("tdhero_african", playerSpritesHeadAfrican[78]);
        heads.Add("tdhero_away_african", playerSpritesHeadAfrican[79]);
        // This key completes the African block at 69 entries. The block has no bare key of its
        // own, so an African miss still falls back to the European default head.
        heads.Add("random_african", playerSpritesHeadAfrican[80]);

        //Asian
        heads.Add("default_asian", playerSpritesHeadAsian[0]);
        // The Asian block starts with the same default pair at 0 and 1. "default_asian" is reached
        // only when it is asked for by name, because misses use the bare "default" key.
        heads.Add("default_away_asian", playerSpritesHeadAsian[1]);
        heads.Add("buffalo_asian", playerSpritesHeadAsian[2]);
        heads.Add("buffalo_away_asian", playerSpritesHeadAsian[3]);
        heads.Add("miami_asian", playerSpritesHeadAsian[4]);
        heads.Add("miami_away_asian", playerSpritesHeadAsian[5]);
        heads.Add("newengland_asian", playerSpritesHeadAsian[6]);
        heads.Add("newengland_away_asian", playerSpritesHeadAsian[7]);
        heads.Add("newyork1_asian", playerSpritesHeadAsian[8]);
        heads.Add("newyork1_away_asian", playerSpritesHeadAsian[9]);
        heads.Add("newyork2_asian", playerSpritesHeadAsian[10]);
        heads.Add("newyork2_away_asian", playerSpritesHeadAsian[11]);
        heads.Add("baltimore_asian", playerSpritesHeadAsian[12]);
        heads.Add("baltimore_away_asian", playerSpritesHeadAsian[13]);
        heads.Add("cincinnati_asian", playerSpritesHeadAsian[14]);
        heads.Add("cincinnati_away_asian", playerSpritesHeadAsian[15]);
        heads.Add("cleveland_asian", playerSpritesHeadAsian[16]);
        heads.Add("cleveland_away_asian", playerSpritesHeadAsian[17]);
        heads.Add("pittsburgh_asian", playerSpritesHeadAsian[18]);
        heads.Add("pittsburgh_away_asian", playerSpritesHeadAsian[19]);
        heads.Add("huston_asian", playerSpritesHeadAsian[20]);
        heads.Add("huston_away_asian", playerSpritesHeadAsian[21]);
        heads.Add("indianapolis_asian", playerSpritesHeadAsian[22]);
        heads.Add("indianapolis_away_asian", playerSpritesHeadAsian[23]);
        heads.Add("jacksonville_asian", playerSpritesHeadAsian[24]);
        heads.Add("jacksonville_away_asian", playerSpritesHeadAsian[25]);
        heads.Add("tennessee_asian", playerSpritesHeadAsian[26]);
        // Tennessee is slot 13: its heads are 26 and 27 in this array, its sleeve is 13 + 5 = 18
        // in the arm array, and its colour is index 8.
        heads.Add("tennessee_away_asian", playerSpritesHeadAsian[27]);
        heads.Add("denver_asian", playerSpritesHeadAsian[28]);
        heads.Add("denver_away_asian", playerSpritesHeadAsian[29]);
        heads.Add("kansas_asian", playerSpritesHeadAsian[30]);
        heads.Add("kansas_away_asian", playerSpritesHeadAsian[31]);
        heads.Add("oakland_asian", playerSpritesHeadAsian[32]);
        heads.Add("oakland_away_asian", playerSpritesHeadAsian[33]);
        heads.Add("sandiego_asian", playerSpritesHeadAsian[34]);
        heads.Add("sandiego_away_asian", playerSpritesHeadAsian[35]);
        heads.Add("dallas_asian", playerSpritesHeadAsian[36]);
        heads.Add("dallas_away_asian", playerSpritesHeadAsian[37]);
        heads.Add("philadelphia_asian", playerSpritesHeadAsian[38]);
        heads.Add("philadelphia_away_asian", playerSpritesHeadAsian[39]);
        heads.Add("washington_asian", playerSpritesHeadAsian[40]);
        heads.Add("washington_away_asian", playerSpritesHeadAsian[41]);
        heads.Add("chicago_asian", playerSpritesHeadAsian[42]);
        heads.Add("chicago_away_asian", playerSpritesHeadAsian[43]);
        heads.Add("greenbay_asian", playerSpritesHeadAsian[44]);
        heads.Add("greenbay_away_asian", playerSpritesHeadAsian[45]);
        heads.Add("minnesota_asian", playerSpritesHeadAsian[46]);
        heads.Add("minnesota_away_asian", playerSpritesHeadAsian[47]);
        heads.Add("atlanta_asian", playerSpritesHeadAsian[48]);
        heads.Add("atlanta_away_asian", playerSpritesHeadAsian[49]);
        heads.Add("carolina_asian", playerSpritesHeadAsian[50]);
        heads.Add("carolina_away_asian", playerSpritesHeadAsian[51]);
        heads.Add("neworlean_asian", playerSpritesHeadAsian[52]);
        heads.Add("neworlean_away_asian", playerSpritesHeadAsian[53]);
        heads.Add("tampabay_asian", playerSpritesHeadAsian[54]);
        heads.Add("tampabay_away_asian", playerSpritesHeadAsian[55]);
        heads.Add("arizona_asian", playerSpritesHeadAsian[56]);
        heads.Add("arizona_away_asian", playerSpritesHeadAsian[57]);
        heads.Add("stlouis_asian", playerSpritesHeadAsian[58]);
        heads.Add("stlouis_away_asian", playerSpritesHeadAsian[59]);
        heads.Add("sanfrancisco_asian", playerSpritesHeadAsian[60]);
        heads.Add("sanfrancisco_away_asian", playerSpritesHeadAsian[61]);
        heads.Add("seattle_asian", playerSpritesHeadAsian[62]);
        heads.Add("seattle_away_asian", playerSpritesHeadAsian[63]);

        //NEW
        heads.Add("detroit_asian", playerSpritesHeadAsian[76]);
        heads.Add("detroit_away_asian", playerSpritesHeadAsian[77]);

        //NEW Tier 3
        heads.Add("tdhero_asian", playerSpritesHeadAsian[78]);
        heads.Add("tdhero_away_asian", playerSpritesHeadAsian[79]);
        // As in the other blocks, the Asian "random" head has no "_away" twin. "random_away_asian"
        // falls back to the European default head.
        heads.Add("random_asian", playerSpritesHeadAsian[80]);

        //Latino
        heads.Add("default_latino", playerSpritesHeadLatino[0]);
        // A tone suffix resolves only if a block like this one adds it to heads and the same tone
        // has a bare key in arms. As built, the four suffixes are european, african, asian and
        // latino.
        heads.Add("default_away_latino", playerSpritesHeadLatino[1]);
        heads.Add("buffalo_latino", playerSpritesHeadLatino[2]);
        heads.Add("buffalo_away_latino", playerSpritesHeadLatino[3]);
        heads.Add("miami_latino", playerSpritesHeadLatino[4]);
        heads.Add("miami_away_latino", playerSpritesHeadLatino[5]);
        heads.Add("newengland_latino", playerSpritesHeadLatino[6]);
        heads.Add("newengland_away_latino", playerSpritesHeadLatino[7]);
        heads.Add("newyork1_latino", playerSpritesHeadLatino[8]);
        heads.Add("newyork1_away_latino", playerSpritesHeadLatino[9]);
        heads.Add("newyork2_latino", playerSpritesHeadLatino[10]);
        heads.Add("newyork2_away_latino", playerSpritesHeadLatino[11]);
        heads.Add("baltimore_latino", playerSpritesHeadLatino[12]);
        heads.Add("baltimore_away_latino", playerSpritesHeadLatino[13]);
        heads.Add("cincinnati_latino", playerSpritesHeadLatino[14]);
        heads.Add("cincinnati_away_latino", playerSpritesHeadLatino[15]);
        heads.Add("cleveland_latino", playerSpritesHeadLatino[16]);
        heads.Add("cleveland_away_latino", playerSpritesHeadLatino[17]);
        heads.Add("pittsburgh_latino", playerSpritesHeadLatino[18]);
        heads.Add("pittsburgh_away_latino", playerSpritesHeadLatino[19]);
        heads.Add("huston_latino", playerSpritesHeadLatino[20]);
        heads.Add("huston_away_latino", playerSpritesHeadLatino[21]);
        heads.Add("indianapolis_latino", playerSpritesHeadLatino[22]);
        heads.Add("indianapolis_away_latino", playerSpritesHeadLatino[23]);
        heads.Add("jacksonville_latino", playerSpritesHeadLatino[24]);
        heads.Add("jacksonville_away_latino", playerSpritesHeadLatino[25]);
        heads.Add("tennessee_latino", playerSpritesHeadLatino[26]);
        heads.Add("tennessee_away_latino", playerSpritesHeadLatino[27]);
        heads.Add("denver_latino", playerSpritesHeadLatino[28]);
        heads.Add("denver_away_latino", playerSpritesHeadLatino[29]);
        heads.Add("kansas_latino", playerSpritesHeadLatino[30]);
        heads.Add("kansas_away_latino", playerSpritesHeadLatino[31]);
        heads.Add("oakland_latino", playerSpritesHeadLatino[32]);
        heads.Add("oakland_away_latino", playerSpritesHeadLatino[33]);
        heads.Add("sandiego_latino", playerSpritesHeadLatino[34]);
        heads.Add("sandiego_away_latino", playerSpritesHeadLatino[35]);
        heads.Add("dallas_latino", playerSpritesHeadLatino[36]);
        heads.Add("dallas_away_latino", playerSpritesHeadLatino[37]);
        heads.Add("philadelphia_latino", playerSpritesHeadLatino[38]);
        heads.Add("philadelphia_away_latino", playerSpritesHeadLatino[39]);
        heads.Add("washington_latino", playerSpritesHeadLatino[40]);
        heads.Add("washington_away_latino", playerSpritesHeadLatino[41]);
        heads.Add("chicago_latino", playerSpritesHeadLatino[42]);
        heads.Add("chicago_away_latino", playerSpritesHeadLatino[43]);
        heads.Add("greenbay_latino", playerSpritesHeadLatino[44]);
        heads.Add("greenbay_away_latino", playerSpritesHeadLatino[45]);
        heads.Add("minnesota_latino", playerSpritesHeadLatino[46]);
        heads.Add("minnesota_away_latino", playerSpritesHeadLatino[47]);
        heads.Add("atlanta_latino", playerSpritesHeadLatino[48]);
        heads.Add("atlanta_away_latino", playerSpritesHeadLatino[49]);
        heads.Add("carolina_latino", playerSpritesHeadLatino[50]);
        heads.Add("carolina_away_latino", playerSpritesHeadLatino[51]);
        // neworlean is slot 26, so its Latino heads are 52 and 53, its sleeve is 26 + 5 = 31 and
        // its colour is index 7.
        heads.Add("neworlean_latino", playerSpritesHeadLatino[52]);
        heads.Add("neworlean_away_latino", playerSpritesHeadLatino[53]);
        heads.Add("tampabay_latino", playerSpritesHeadLatino[54]);
        heads.Add("tampabay_away_latino", playerSpritesHeadLatino[55]);
        heads.Add("arizona_latino", playerSpritesHeadLatino[56]);
        heads.Add("arizona_away_latino", playerSpritesHeadLatino[57]);
        heads.Add("stlouis_latino", playerSpritesHeadLatino[58]);
        heads.Add("stlouis_away_latino", playerSpritesHeadLatino[59]);
        heads.Add("sanfrancisco_latino", playerSpritesHeadLatino[60]);
        heads.Add("sanfrancisco_away_latino", playerSpritesHeadLatino[61]);
        heads.Add("seattle_latino", playerSpritesHeadLatino[62]);
        heads.Add("seattle_away_latino", playerSpritesHeadLatino[63]);

        //NEW
        heads.Add("detroit_latino", playerSpritesHeadLatino[76]);
        heads.Add("detroit_away_latino", playerSpritesHeadLatino[77]);

        //NEW Tier 3
        heads.Add("tdhero_latino", playerSpritesHeadLatino[78]);
        heads.Add("tdhero_away_latino", playerSpritesHeadLatino[79]);
        // This is the last head key. After it the heads table holds 277 entries, and any id
        // outside them falls back to "default".
        heads.Add("random_latino", playerSpritesHeadLatino[80]);



        //ARMS
        arms = new Dictionary<string, Sprite>();
        //Skintones
        arms.Add("default", playerSpritesArms[4]);
        // Both "default" and "european" point at index 4, so an arm miss and an explicit European
        // request give the same sprite.
        arms.Add("european", playerSpritesArms[4]);
        // The skin-tone arms are not stored in the order of the head blocks: african is 0, asian
        // 1, european 4 and latino 5. These indexes have to be matched by name, not by position
        // among the tone arrays.
        arms.Add("african", playerSpritesArms[0]);
        arms.Add("latino", playerSpritesArms[5]);
        arms.Add("asian", playerSpritesArms[1]);
        // The sleeve indexes start at 6 and run in team order, with no home and away pairs, so the
        // team in sleeve slot n reads index n + 5.
        arms.Add("sleeve_default", playerSpritesArms[3]);
        // "sleeve_default" sits at 3, among the tone arms, rather than at the start of the sleeve
        // run. The n + 5 rule therefore starts from buffalo, where slot 1 gives 6.
        arms.Add("sleeve_buffalo", playerSpritesArms[6]);
        arms.Add("sleeve_miami", playerSpritesArms[7]);
        arms.Add("sleeve_newengland", playerSpritesArms[8]);
        arms.Add("sleeve_newyork1", playerSpritesArms[9]);
        arms.Add("sleeve_newyork2", playerSpritesArms[10]);
        arms.Add("sleeve_baltimore", playerSpritesArms[11]);
        arms.Add("sleeve_cincinnati", playerSpritesArms[12]);
        arms.Add("sleeve_cleveland", playerSpritesArms[13]);
        arms.Add("sleeve_pittsburgh", playerSpritesArms[14]);
        arms.Add("sleeve_huston", playerSpritesArms[15]);
        arms.Add("sleeve_indianapolis", playerSpritesArms[16]);
        // Jacksonville is slot 12, so its sleeve is 12 + 5 = 17, while its body, head and legs
        // pairs are 24 and 25.
        arms.Add("sleeve_jacksonville", playerSpritesArms[17]);
        arms.Add("sleeve_tennessee", playerSpritesArms[18]);
        arms.Add("sleeve_denver", playerSpritesArms[19]);
        arms.Add("sleeve_kansas", playerSpritesArms[20]);
        arms.Add("sleeve_oakland", playerSpritesArms[21]);
        arms.Add("sleeve_sandiego", playerSpritesArms[22]);
        arms.Add("sleeve_dallas", playerSpritesArms[23]);
        arms.Add("sleeve_philadelphia", playerSpritesArms[24]);
        arms.Add("sleeve_washington", playerSpritesArms[25]);
        arms.Add("sleeve_chicago", playerSpritesArms[26]);
        arms.Add("sleeve_greenbay", playerSpritesArms[27]);
        arms.Add("sleeve_minnesota", playerSpritesArms[28]);
        arms.Add("sleeve_atlanta", playerSpritesArms[29]);
        arms.Add("sleeve_carolina", playerSpritesArms[30]);
        arms.Add("sleeve_neworlean", playerSpritesArms[31]);
        arms.Add("sleeve_tampabay", playerSpritesArms[32]);
        arms.Add("sleeve_arizona", playerSpritesArms[33]);
        arms.Add("sleeve_stlouis", playerSpritesArms[34]);
        arms.Add("sleeve_sanfrancisco", playerSpritesArms[35]);
        // Seattle, slot 31, gives 31 + 5 = 36, the last sleeve in the team run.
        arms.Add("sleeve_seattle", playerSpritesArms[36]);

        //NEW
        arms.Add("sleeve_detroit", playerSpritesArms[117]);
        // "sleeve_black" and "sleeve_white" are keyed by colour, not by team id.
        arms.Add("sleeve_black", playerSpritesArms[118]);
        arms.Add("sleeve_white", playerSpritesArms[119]);

        //NEW Tier 3
        arms.Add("sleeve_random", playerSpritesArms[122]);
        // Dictionary lookups do not depend on the order keys are added in. Adding random at 122
        // before tdhero at 121 changes nothing about what either id returns.
        arms.Add("sleeve_tdhero", playerSpritesArms[121]);

        //LEGS
        legs = new Dictionary<string, Sprite>();
        // Leg keys follow the body scheme: the team id for home, "_away" for away, with pairs at
        // 2n and 2n+1 in the first block.
        legs.Add("default", playerSpritesLegs[0]);
        legs.Add("default_away", playerSpritesLegs[1]);
        // For "buffalo_away", slot 1 gives legs index 3, the same index GetBodySprite reads in the
        // body array. This match holds for every pair through seattle_away at 63.
        legs.Add("buffalo", playerSpritesLegs[2]);
        legs.Add("buffalo_away", playerSpritesLegs[3]);
        legs.Add("miami", playerSpritesLegs[4]);
        legs.Add("miami_away", playerSpritesLegs[5]);
        legs.Add("newengland", playerSpritesLegs[6]);
        legs.Add("newengland_away", playerSpritesLegs[7]);
        legs.Add("newyork1", playerSpritesLegs[8]);
        legs.Add("newyork1_away", playerSpritesLegs[9]);
        legs.Add("newyork2", playerSpritesLegs[10]);
        legs.Add("newyork2_away", playerSpritesLegs[11]);
        legs.Add("baltimore", playerSpritesLegs[12]);
        legs.Add("baltimore_away", playerSpritesLegs[13]);
        legs.Add("cincinnati", playerSpritesLegs[14]);
        legs.Add("cincinnati_away", playerSpritesLegs[15]);
        legs.Add("cleveland", playerSpritesLegs[16]);
        legs.Add("cleveland_away", playerSpritesLegs[17]);
        legs.Add("pittsburgh", playerSpritesLegs[18]);
        legs.Add("pittsburgh_away", playerSpritesLegs[19]);
        legs.Add("huston", playerSpritesLegs[20]);
        legs.Add("huston_away", playerSpritesLegs[21]);
        legs.Add("indianapolis", playerSpritesLegs[22]);
        legs.Add("indianapolis_away", playerSpritesLegs[23]);
        legs.Add("jacksonville", playerSpritesLegs[24]);
        legs.Add("jacksonville_away", playerSpritesLegs[25]);
        legs.Add("tennessee", playerSpritesLegs[26]);
        legs.Add("tennessee_away", playerSpritesLegs[27]);
        legs.Add("denver", playerSpritesLegs[28]);
        legs.Add("denver_away", playerSpritesLegs[29]);
        // Kansas is slot 15, so its legs are 30 and 31, matching its body, while its sleeve is 20
        // and its colour 16.
        legs.Add("kansas", playerSpritesLegs[30]);
        legs.Add("kansas_away", playerSpritesLegs[31]);
        legs.Add("oakland", playerSpritesLegs[32]);
        legs.Add("oakland_away", playerSpritesLegs[33]);
        legs.Add("sandiego", playerSpritesLegs[34]);
        legs.Add("sandiego_away", playerSpritesLegs[35]);
        legs.Add("dallas", playerSpritesLegs[36]);
        legs.Add("dallas_away", playerSpritesLegs[37]);
        legs.Add("philadelphia", playerSpritesLegs[38]);
        legs.Add("philadelphia_away", playerSpritesLegs[39]);
        legs.Add("washington", playerSpritesLegs[40]);
        legs.Add("washington_away", playerSpritesLegs[41]);
        legs.Add("chicago", playerSpritesLegs[42]);
        legs.Add("chicago_away", playerSpritesLegs[43]);
        legs.Add("greenbay", playerSpritesLegs[44]);
        legs.Add("greenbay_away", playerSpritesLegs[45]);
        legs.Add("minnesota", playerSpritesLegs[46]);
        legs.Add("minnesota_away", playerSpritesLegs[47]);
        legs.Add("atlanta", playerSpritesLegs[48]);
        legs.Add("atlanta_away", playerSpritesLegs[49]);
        legs.Add("carolina", playerSpritesLegs[50]);
        legs.Add("carolina_away", playerSpritesLegs[51]);
        legs.Add("neworlean", playerSpritesLegs[52]);
        legs.Add("neworlean_away", playerSpritesLegs[53]);
        legs.Add("tampabay", playerSpritesLegs[54]);
        legs.Add("tampabay_away", playerSpritesLegs[55]);
        legs.Add("arizona", playerSpritesLegs[56]);
        legs.Add("arizona_away", playerSpritesLegs[57]);
        legs.Add("stlouis", playerSpritesLegs[58]);
        legs.Add("stlouis_away", playerSpritesLegs[59]);
        legs.Add("sanfrancisco", playerSpritesLegs[60]);
        legs.Add("sanfrancisco_away", playerSpritesLegs[61]);
        legs.Add("seattle", playerSpritesLegs[62]);
        // The paired leg run ends at 63, as it does for bodies. Past this point the leg indexes no
        // longer match the body indexes.
        legs.Add("seattle_away", playerSpritesLegs[63]);

        //NEW
        legs.Add("detroit", playerSpritesLegs[80]);
        // Detroit's legs are 80 and 81 here, against 88 and 89 for its body, so editing one
        // array's layout never moves the other.
        legs.Add("detroit_away", playerSpritesLegs[81]);

        //NEW Tier 3
        legs.Add("tdhero", playerSpritesLegs[82]);
        legs.Add("tdhero_away", playerSpritesLegs[83]);
        // Like bodies, legs have "random" but no "random_away". GetLegSprite("random_away") logs a
        // warning and returns the default home legs.
        legs.Add("random", playerSpritesLegs[84]);

        //COLORS
        //main
        colorsMain = new Dictionary<string, Color>();
        // Home and away keys are both added so that callers can pass the same id they use for
        // bodies and legs. Each pair resolves to one colour.
        colorsMain.Add("default", teamColorsMain[0]);
        // The default ids and the fallback both read index 0. A colour miss therefore looks
        // exactly like a request for "default", apart from the logged warning.
        colorsMain.Add("default_away", teamColorsMain[0]);
        // Colour indexes follow their own order: buffalo is sprite slot 1 but colour 18. The team
        // slot used for sprites cannot be reused to index teamColorsMain.
        colorsMain.Add("buffalo", teamColorsMain[18]);
        colorsMain.Add("buffalo_away", teamColorsMain[18]);
        colorsMain.Add("miami", teamColorsMain[19]);
        colorsMain.Add("miami_away", teamColorsMain[19]);
        colorsMain.Add("newengland", teamColorsMain[29]);
        colorsMain.Add("newengland_away", teamColorsMain[29]);
        colorsMain.Add("newyork1", teamColorsMain[17]);
        colorsMain.Add("newyork1_away", teamColorsMain[17]);
        colorsMain.Add("newyork2", teamColorsMain[23]);
        colorsMain.Add("newyork2_away", teamColorsMain[23]);
        colorsMain.Add("baltimore", teamColorsMain[21]);
        colorsMain.Add("baltimore_away", teamColorsMain[21]);
        colorsMain.Add("cincinnati", teamColorsMain[20]);
        colorsMain.Add("cincinnati_away", teamColorsMain[20]);
        colorsMain.Add("cleveland", teamColorsMain[32]);
        colorsMain.Add("cleveland_away", teamColorsMain[32]);
        colorsMain.Add("pittsburgh", teamColorsMain[12]);
        colorsMain.Add("pittsburgh_away", teamColorsMain[12]);
        colorsMain.Add("huston", teamColorsMain[10]);
        colorsMain.Add("huston_away", teamColorsMain[10]);
        colorsMain.Add("indianapolis", teamColorsMain[11]);
        colorsMain.Add("indianapolis_away", teamColorsMain[11]);
        colorsMain.Add("jacksonville", teamColorsMain[9]);
        colorsMain.Add("jacksonville_away", teamColorsMain[9]);
        colorsMain.Add("tennessee", teamColorsMain[8]);
        colorsMain.Add("tennessee_away", teamColorsMain[8]);
        colorsMain.Add("denver", teamColorsMain[31]);
        colorsMain.Add("denver_away", teamColorsMain[31]);
        colorsMain.Add("kansas", teamColorsMain[16]);
        colorsMain.Add("kansas_away", teamColorsMain[16]);
        colorsMain.Add("oakland", teamColorsMain[15]);
        colorsMain.Add("oakland_away", teamColorsMain[15]);
        colorsMain.Add("sandiego", teamColorsMain[14]);
        colorsMain.Add("sandiego_away", teamColorsMain[14]);
        colorsMain.Add("dallas", teamColorsMain[13]);
        colorsMain.Add("dallas_away", teamColorsMain[13]);
        // Philadelphia, washington, atlanta and carolina take colour indexes 1 to 4. Across the
        // table, each index from 0 to 33 is read by exactly one id pair, with "default" alone at
        // 0.
        colorsMain.Add("philadelphia", teamColorsMain[1]);
        colorsMain.Add("philadelphia_away", teamColorsMain[1]);
        colorsMain.Add("washington", teamColorsMain[2]);
        colorsMain.Add("washington_away", teamColorsMain[2]);
        colorsMain.Add("chicago", teamColorsMain[22]);
        colorsMain.Add("chicago_away", teamColorsMain[22]);
        colorsMain.Add("greenbay", teamColorsMain[25]);
        colorsMain.Add("greenbay_away", teamColorsMain[25]);
        colorsMain.Add("minnesota", teamColorsMain[27]);
        colorsMain.Add("minnesota_away", teamColorsMain[27]);
        colorsMain.Add("atlanta", teamColorsMain[3]);
        colorsMain.Add("atlanta_away", teamColorsMain[3]);
        colorsMain.Add("carolina", teamColorsMain[4]);
        colorsMain.Add("carolina_away", teamColorsMain[4]);
        colorsMain.Add("neworlean", teamColorsMain[7]);
        colorsMain.Add("neworlean_away", teamColorsMain[7]);
        colorsMain.Add("tampabay", teamColorsMain[6]);
        colorsMain.Add("tampabay_away", teamColorsMain[6]);
        colorsMain.Add("arizona", teamColorsMain[30]);
        colorsMain.Add("arizona_away", teamColorsMain[30]);
        colorsMain.Add("stlouis", teamColorsMain[5]);
        colorsMain.Add("stlouis_away", teamColorsMain[5]);
        colorsMain.Add("sanfrancisco", teamColorsMain[28]);
        colorsMain.Add("sanfrancisco_away", teamColorsMain[28]);
        colorsMain.Add("seattle", teamColorsMain[26]);
        colorsMain.Add("seattle_away", teamColorsMain[26]);

        //NEW
        colorsMain.Add("detroit", teamColorsMain[24]);
        // Detroit's colour is 24, inside the range the other teams use, even though its sprites
        // sit after all of theirs.
        colorsMain.Add("detroit_away", teamColorsMain[24]);

        //NEW Tier 3
        colorsMain.Add("tdhero", teamColorsMain[33]);
        // No "random" colour key is added, although the sprite tables do have a "random" entry.
        // GetTeamColorMain("random") logs a warning and returns the default colour.
        colorsMain.Add("tdhero_away", teamColorsMain[33]);

        //support 
        colorsSupport = new Dictionary<string, Color>();
        // The support table is built with the same keys, each at the same index as in colorsMain.
        // Keeping the two lists in step is what pairs a team's main colour with its own support
        // colour.
        colorsSupport.Add("default", teamColorsSupport[0]);
        colorsSupport.Add("default_away", teamColorsSupport[0]);
        colorsSupport.Add("buffalo", teamColorsSupport[18]);
        colorsSupport.Add("buffalo_away", teamColorsSupport[18]);
        colorsSupport.Add("miami", teamColorsSupport[19]);
        colorsSupport.Add("miami_away", teamColorsSupport[19]);
        colorsSupport.Add("newengland", teamColorsSupport[29]);
        colorsSupport.Add("newengland_away", teamColorsSupport[29]);
        colorsSupport.Add("newyork1", teamColorsSupport[17]);
        colorsSupport.Add("newyork1_away", teamColorsSupport[17]);
        colorsSupport.Add("newyork2", teamColorsSupport[23]);
        colorsSupport.Add("newyork2_away", teamColorsSupport[23]);
        colorsSupport.Add("baltimore", teamColorsSupport[21]);
        colorsSupport.Add("baltimore_away", teamColorsSupport[21]);
        colorsSupport.Add("cincinnati", teamColorsSupport[20]);
        colorsSupport.Add("cincinnati_away", teamColorsSupport[20]);
        colorsSupport.Add("cleveland", teamColorsSupport[32]);
        colorsSupport.Add("cleveland_away", teamColorsSupport[32]);
        colorsSupport.Add("pittsburgh", teamColorsSupport[12]);
        colorsSupport.Add("pittsburgh_away", teamColorsSupport[12]);
        colorsSupport.Add("huston", teamColorsSupport[10]);
        colorsSupport.Add("huston_away", teamColorsSupport[10]);
        colorsSupport.Add("indianapolis", teamColorsSupport[11]);
        colorsSupport.Add("indianapolis_away", teamColorsSupport[11]);
        colorsSupport.Add("jacksonville", teamColorsSupport[9]);
        colorsSupport.Add("jacksonville_away", teamColorsSupport[9]);
        colorsSupport.Add("tennessee", teamColorsSupport[8]);
        colorsSupport.Add("tennessee_away", teamColorsSupport[8]);
        colorsSupport.Add("denver", teamColorsSupport[31]);
        colorsSupport.Add("denver_away", teamColorsSupport[31]);
        colorsSupport.Add("kansas", teamColorsSupport[16]);
        colorsSupport.Add("kansas_away", teamColorsSupport[16]);
        colorsSupport.Add("oakland", teamColorsSupport[15]);
        colorsSupport.Add("oakland_away", teamColorsSupport[15]);
        colorsSupport.Add("sandiego", teamColorsSupport[14]);
        colorsSupport.Add("sandiego_away", teamColorsSupport[14]);
        colorsSupport.Add("dallas", teamColorsSupport[13]);
        colorsSupport.Add("dallas_away", teamColorsSupport[13]);
        colorsSupport.Add("philadelphia", teamColorsSupport[1]);
        colorsSupport.Add("philadelphia_away", teamColorsSupport[1]);
        colorsSupport.Add("washington", teamColorsSupport[2]);
        colorsSupport.Add("washington_away", teamColorsSupport[2]);
        colorsSupport.Add("chicago", teamColorsSupport[22]);
        colorsSupport.Add("chicago_away", teamColorsSupport[22]);
        colorsSupport.Add("greenbay", teamColorsSupport[25]);
        // Greenbay reads index 25 here and in teamColorsMain. Swapping two entries in only one
        // colour array would give a team another team's support colour.
        colorsSupport.Add("greenbay_away", teamColorsSupport[25]);
        colorsSupport.Add("minnesota", teamColorsSupport[27]);
        colorsSupport.Add("minnesota_away", teamColorsSupport[27]);
        colorsSupport.Add("atlanta", teamColorsSupport[3]);
        colorsSupport.Add("atlanta_away", teamColorsSupport[3]);
        colorsSupport.Add("carolina", teamColorsSupport[4]);
        colorsSupport.Add("carolina_away", teamColorsSupport[4]);
        colorsSupport.Add("neworlean", teamColorsSupport[7]);
        colorsSupport.Add("neworlean_away", teamColorsSupport[7]);
        colorsSupport.Add("tampabay", teamColorsSupport[6]);
        colorsSupport.Add("tampabay_away", teamColorsSupport[6]);
        colorsSupport.Add("arizona", teamColorsSupport[30]);
        colorsSupport.Add("arizona_away", teamColorsSupport[30]);
        colorsSupport.Add("stlouis", teamColorsSupport[5]);
        colorsSupport.Add("stlouis_away", teamColorsSupport[5]);
        colorsSupport.Add("sanfrancisco", teamColorsSupport[28]);
        colorsSupport.Add("sanfrancisco_away", teamColorsSupport[28]);
        colorsSupport.Add("seattle", teamColorsSupport[26]);
        colorsSupport.Add("seattle_away", teamColorsSupport[26]);

        //NEW
        colorsSupport.Add("detroit", teamColorsSupport[24]);
        colorsSupport.Add("detroit_away", teamColorsSupport[24]);

        //NEW Tier 3
        colorsSupport.Add("tdhero", teamColorsSupport[33]);
        // If an earlier Add had read past the end of its array, the method would have stopped
        // before reaching this point. For example, a legs array that is too short leaves legs
        // partly filled and both colour tables null, and the colour getters then throw instead of
        // falling back.
        colorsSupport.Add("tdhero_away", teamColorsSupport[33]);



    }

    /// <summary>
    /// This returns the body for an id such as "miami" or "miami_away". Any id not in the table,
    /// including the empty string, logs a warning and returns the "default" body. A null id makes
    /// ContainsKey throw ArgumentNullException. Keys are matched case-sensitively.
    /// </summary>
    public Sprite GetBodySprite(string id) {

        // The tables are null until Awake has run on the kept instance. Calling this any earlier
        // throws a NullReferenceException, not the fallback.
        if (bodies.ContainsKey(id)) {
            // Sprite is a reference type, so this returns the shared asset itself, the same object
            // every caller gets for that id.
            return bodies[id];
        } else {
            // The id is added to the message exactly as given, so the log shows the string that
            // missed, including a wrong case or a suffix in the wrong place.
            Debug.LogWarning("Body sprite not found! Using Default. ID = " + id);
            // This fallback can only fail if "default" was not added. The build always adds it
            // first, so whenever the build has reached this table, it is there.
            return bodies["default"];
        }

    }

    /// <summary>
    /// This expects the combined team, away and skin-tone id, such as "dallas_away_asian". A miss
    /// returns the European default head, whatever skin tone was asked for.
    /// </summary>
    public Sprite GetHeadSprite(string id) {


        // A head id has three parts, and a miss can come from any of them. "dallas_asian_away"
        // puts the parts in the wrong order and is not a key, while "dallas_away_asian" reads
        // Asian index 37.
        if (heads.ContainsKey(id) == true) {
            return heads[id];
        } else {
            Debug.LogWarning("Head sprite not found! Using Default. ID = " + id);
            return heads["default"];
        }

    }

    /// <summary>
    /// This uses the same id format as GetBodySprite. A miss returns the default home legs, even
    /// for an "_away" id.
    /// </summary>
    public Sprite GetLegSprite(string id) {

        // For "detroit_away" this reads legs index 81, while the body for the same id is 89.
        // Callers only pass the id and never deal with either index.
        if (legs.ContainsKey(id) == true) {
            return legs[id];
        } else {
            Debug.LogWarning("Legs sprite not found! Using Default. ID = " + id);
            return legs["default"];
        }

    }

    /// <summary>
    /// Pass a bare skin tone for the arm or "sleeve_" plus a team id for the sleeve. A miss returns
    /// the European arm even when a sleeve was asked for.
    /// </summary>
    public Sprite GetArmSprite(string id) {

        // A sleeve request with an away id such as "sleeve_miami_away" misses, because sleeves
        // have no away keys. It returns the European arm, not a sleeve.
        if (arms.ContainsKey(id) == true) {
            return arms[id];
        } else {
            Debug.LogWarning("Arms sprite not found! Using Default. ID = " + id);
            return arms["default"];
        }

    }

    /// <summary>
    /// Home and away ids give the same colour. A miss returns the colour at teamColorsMain index 0.
    /// </summary>
    public Color GetTeamColorMain(string id) {

        // Color is a Unity struct, so the caller receives a copy. Changing its fields does not
        // touch the stored colour.
        if (colorsMain.ContainsKey(id) == true) {
            return colorsMain[id];
        } else {
            Debug.LogWarning("Color not found! Using Default. ID = " + id);
            return colorsMain["default"];
        }

    }

    /// <summary>
    /// This uses the same ids and fallback rule as GetTeamColorMain, reading the support table
    /// instead.
    /// </summary>
    public Color GetTeamColorSupport(string id) {

        // Main and support are looked up independently. As built here the two tables hold the same
        // keys, so an id that hits one also hits the other.
        if (colorsSupport.ContainsKey(id) == true) {
            return colorsSupport[id];
        } else {
            Debug.LogWarning("Color not found! Using Default. ID = " + id);
            return colorsSupport["default"];
        }

    }

    /// <summary>
    /// This returns null until the first UIPlayerSpritesData has run Awake. Callers in an earlier
    /// Awake need to check for null or run after it.
    /// </summary>
    public static UIPlayerSpritesData GetInstance() {
        // The kept object survives scene loads, so every later scene gets this same reference, and
        // with it the same tables built once in the first Awake.
        return Instance;
    }

    /// <summary>
    /// This is an editor context-menu command. It sorts the sprite arrays in place by asset name so
    /// that the fixed indexes above can be kept matching a naming scheme. Art has to be named so
    /// that alphabetical order gives exactly the index layout the tables expect. Otherwise every
    /// lookup shifts.
    /// </summary>
    [ContextMenu("Sort Frames by Name")]
    void DoSortFrames() {
		// string.CompareTo compares by culture. Numbered names sort by character, so "body_10"
		// comes before "body_2" unless the numbers are zero-padded. A null element throws when its
		// name is read, and the sort stops partway.
		System.Array.Sort(playerSpritesBody, 
			delegate(Sprite a, Sprite b) {
				// CompareTo compares names by the current culture's rules, so the resulting order,
				// and with it every index the tables read, can differ between machines set to
				// different cultures.
				return a.name.CompareTo(b.name);
			}
		);

		// Each array is sorted on its own. The four head arrays line up with each other only if
		// their asset names sort into the same team order.
		System.Array.Sort(playerSpritesHeadEuropean, 
			delegate(Sprite a, Sprite b) {
				return a.name.CompareTo(b.name);
			}
		);

		// A null array makes Array.Sort throw ArgumentNullException, which leaves every array
		// after it unsorted. An empty array is simply left as it is.
		System.Array.Sort(playerSpritesHeadAfrican, 
			delegate(Sprite a, Sprite b) {
				return a.name.CompareTo(b.name);
			}
		);

		// Each Sort rearranges its array in place. Arrays sorted before a later call throws stay
		// sorted, so a failed run can leave the arrays in mixed order.
		System.Array.Sort(playerSpritesHeadAsian, 
			delegate(Sprite a, Sprite b) {
				return a.name.CompareTo(b.name);
			}
		);

		// Array.Sort is not a stable sort, so two sprites with the same name can end up in either
		// order. Names must be unique for the indexes to come out the same every time.
		System.Array.Sort(playerSpritesHeadLatino, 
			delegate(Sprite a, Sprite b) {
				return a.name.CompareTo(b.name);
			}
		);

		// After sorting, detroit's legs must still land at 80 and 81, so their names must sort
		// after every name that ends up at 0 to 79.
		System.Array.Sort(playerSpritesLegs, 
			delegate(Sprite a, Sprite b) {
				return a.name.CompareTo(b.name);
			}
		);

		// Sorting arms places the skin-tone arms and sleeves by name as well. Their names must
		// sort to indexes 0 to 5 for the skin tones and 6 onward for the sleeves in team order.
		System.Array.Sort(playerSpritesArms, 
			delegate(Sprite a, Sprite b) {
				return a.name.CompareTo(b.name);
			}
		);

		// The tables built in Awake are not refreshed by this sort. A running instance keeps its
		// old pairings until the tables are built again.
		Debug.Log("***ARRAYS have been sorted alphabetically!***");

	}



}
