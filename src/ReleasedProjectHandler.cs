/*
 * Sorts completed games and hardware into pending and released lists, and scores a game at
 * release. CheckonLoad fills the two lists once from the shared _main data, by each project's
 * releasestatus. addPending appends later projects by index. reviewGame runs one long chain of
 * additive adjustments on the project's review scores. The chain covers difficulty, random
 * bonuses, platform and engine tech, genre and theme matches, stat targets, genre reuse and
 * clamps. It then derives per-platform price sensitivities and review text keys, records the
 * genres in a shared usage history, and applies any publisher penalty.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;

public class ReleasedProjectHandler : MonoBehaviour {
    public static ReleasedProjectHandler me;
    /// <summary>
    /// Static cache of the _main data, refreshed by CheckonLoad and by reviewGame; addPending does
    /// not refresh it, so one of those must have run first.
    /// </summary>
    public static _main globs;
    /// <summary>
    /// Guards CheckonLoad so the lists are filled from save data only once per instance.
    /// </summary>
    public bool onlyonce;
    /// <summary>
    /// Projects with releasestatus 1; released holds those with releasestatus 2.
    /// </summary>
    public List<Project> pending = new List<Project>();
    public List<Project> released = new List<Project>();

    /// <summary>
    /// Reset at every reviewGame call and set when the combined reuse count of the game's genres
    /// reaches 5; it drives the "revbadreuse" review text.
    /// </summary>
    public static bool resuedgenretoomuch = false;
    /// <summary>
    /// Indexed by TechLevel - 1, floored at 0, against the sum of all four generatedPoints; e.g.
    /// TechLevel 3 needs 450.
    /// </summary>
    static int[] statreqs = { 80, 200, 450, 700, 1050, 1400, 1850, 2300, 2900, 3550 };
    /// <summary>
    /// Same indexing, but checked against generatedPoints[0] alone; e.g. TechLevel 3 needs 80.
    /// </summary>
    static int[] techreqs = { 20, 50, 80, 130, 170, 235, 300, 400, 600, 850 };

    /// <summary>
    /// Age in days after which an entry in the genre usage history is dropped before counting
    /// reuse.
    /// </summary>
    public static int genrefreqmax = 550;
    public void CheckonLoad() {
        globs = _main.vars();
        if(!onlyonce) {
            // Projects whose status is neither 1 nor 2 go into neither list.
            for(int i = 0; i < globs.completedVideoGames.Count; i++) {
                if(globs.completedVideoGames[i].releasestatus == 1) {
                    pending.Add(globs.completedVideoGames[i]);
                    continue;
                }
                if(globs.completedVideoGames[i].releasestatus == 2) {
                    released.Add(globs.completedVideoGames[i]);
                }
            }
            for(int i = 0; i < globs.completedHardware.Count; i++) {
                if(globs.completedHardware[i].releasestatus == 1) {
                    pending.Add(globs.completedHardware[i]);
                    continue;
                }
                if(globs.completedHardware[i].releasestatus == 2) {
                    released.Add(globs.completedHardware[i]);
                }
            }
            onlyonce = true;
        }
        
        
        
    }

    /// <summary>
    /// num indexes completedVideoGames when game is true, else completedHardware; there is no
    /// duplicate check, so adding the same project twice lists it twice.
    /// </summary>
    public void addPending(bool game, int num) {
        if(game) {
            pending.Add(globs.completedVideoGames[num]);
        }
        else {
            pending.Add(globs.completedHardware[num]);
        }
    }

    /// <summary>
    /// The steps are order-dependent: later clamps and floors act on the running totals, and
    /// several flags set early decide later price and text steps.
    /// </summary>
    public static void reviewGame(Project t) {
        bool badplatformlevels = false;
        bool hmlevels = false;
        bool hmrange = false;
        bool badengine = false;
        globs = _main.vars();
        // These defaults apply only when difficulty is outside 0 to 2.
        float minscorebase = -1f;
        float maxscorebase = 1.0f;

        switch(globs.difficulty) {
            case 0:
            minscorebase = 0.5f;
            maxscorebase = 2f;
            break;

            case 1:
            minscorebase = -0.25f;
            maxscorebase = 0.75f;
            break;

            case 2:
            minscorebase = -1.0f;
            maxscorebase = 0.25f;
            break;

        }

        for(int i = 0; i < t.reviewScores.Length; i++) {
            t.reviewScores[i] = UnityEngine.Random.Range(minscorebase, maxscorebase);
        }


        for(int i = 0; i < t.reviewScores.Length; i++) {
            // The int overload of Random.Range excludes its maximum, so bonus is -1, 0, 1 or 2,
            // giving -0.8, 0.8 or 1.6 after dividing by 1.25.
            float bonus = UnityEngine.Random.Range(-1, 3);
            if(bonus == 0) {
                continue;
            }else {
                t.reviewScores[i] += bonus / 1.25f;
            }
        }
        int highesttech = 0;
        // Three platform slots are scanned, and a negative index marks an empty slot.
        for(int i = 0; i < 3; i++) {
            if(t.platforms[i] >= 0) {
                if(globs.completedHardware[t.platforms[i]].TechLevel > highesttech) {
                    highesttech = globs.completedHardware[t.platforms[i]].TechLevel;
                }
            }
        }
        // A game at or above its highest platform's tech gets +1.5. Otherwise every score loses
        // min(4, highesttech) * 0.25; e.g. highest platform tech 6 is clamped to 4 and costs 1.0.
        // The clamped value is the one the engine check compares later.
        if(highesttech <= t.TechLevel) {
            for(int i = 0; i < t.reviewScores.Length; i++) {
                t.reviewScores[i] += 1.5f;
            }
        }else {
            int techdiff = highesttech - t.TechLevel;
            highesttech = Mathf.Min(4, highesttech);
            badplatformlevels = true;
            for(int i = 0; i < t.reviewScores.Length; i++) {
                t.reviewScores[i] -= (highesttech * 0.25f);
            }
        }

        int percentgenreexact = 0;
        int percentthemeexact = 0;
        print("Post tech " + t.reviewScores[0]);


        // Captured before the loop because the loop overwrites genres[1] with the primary genre.
        bool nosecondgenre = t.genres[1] < 0;
        for(int i = 0; i < t.reviewScores.Length; i++) {
            // A missing secondary genre or theme is replaced by the primary one and stored on t.
            // Pairs from the match tables then compare the primary with itself. The genre is set
            // back to -1 after them, so reuse counts and fans take the primary genre once.
            if(t.genres[1] < 0) {
                t.genres[1] = t.genres[0];
            }
            if(t.themes[1] < 0) {
                t.themes[1] = t.themes[0];
            }
            // The match tables are offset by 1, so a table value of 1 adds nothing, above 1 raises
            // the score and below 1 lowers it.
            t.reviewScores[i] += staticglobs.genrematch[t.genres[0],t.genres[1]] - 1;
            t.reviewScores[i] += staticglobs.themematch[t.themes[0], t.themes[1]] - 1;

            t.reviewScores[i] += staticglobs.genrethemematch[t.genres[0], t.themes[0]] - 1;
            t.reviewScores[i] += staticglobs.genrethemematch[t.genres[0], t.themes[1]] - 1;

            // The secondary genre's pairings with both themes count at half weight.
            t.reviewScores[i] += (staticglobs.genrethemematch[t.genres[1], t.themes[0]] - 1) / 2f;
            t.reviewScores[i] += (staticglobs.genrethemematch[t.genres[1], t.themes[1]] - 1) / 2f;
        }


        // These stay above 0 only when the pair's table value exceeds 1; they later decide the
        // "revgoodthemes" and "revgoodgenres" mentions.
        percentgenreexact += staticglobs.genrematch[t.genres[0], t.genres[1]] - 1;
        percentthemeexact += staticglobs.themematch[t.themes[0], t.themes[1]] - 1;
        // Restoring -1 keeps the reuse count and the genre history below from seeing the primary
        // genre twice.
        if (nosecondgenre) {
            t.genres[1] = -1;
        }



        print("Post theme genre " + t.reviewScores[0]);




        // E.g. TechLevel 2 needs 200; a total of 150 gives -1.35 + 0.75 = -0.6, and a total of 200
        // or more gives +1.
        int statsadded = t.generatedPoints[0] + t.generatedPoints[1] + t.generatedPoints[2] + t.generatedPoints[3];
        for(int i = 0; i < t.reviewScores.Length; i++) {
            if(statsadded >= statreqs[Mathf.Max(0, t.TechLevel - 1)]) {
                t.reviewScores[i] += 1f;
            }else {
                t.reviewScores[i] -= 1.35f;
                t.reviewScores[i] += (float)statsadded / statreqs[Mathf.Max(0, t.TechLevel - 1)];
            }
            // Short tech points cost 2.25, minus twice the fraction met; e.g. 25 of 50 gives -2.25
            // + 1.0 = -1.25.
            if(t.generatedPoints[0] < techreqs[Mathf.Max(0, t.TechLevel - 1)]) {
                t.reviewScores[i] -= 2.25f;
                t.reviewScores[i] += ((float)t.generatedPoints[0] / techreqs[Mathf.Max(0, t.TechLevel - 1)])*2f;
            }

        }
        print("Post tech pts and gen pts " + t.reviewScores[0]);



        int numofrightgenres = 0;
        // Only the three non-tech points form the distribution compared with the genre's target
        // percentages.
        int totalstats = t.generatedPoints[1] + t.generatedPoints[2] + t.generatedPoints[3];
        // numofrightgenres is not reset per review, so it sums the ±5 hits over every review.
        for (int i = 0; i < t.reviewScores.Length; i++) {
            int numofrightchecks = 0;
            for (int j = 0; j < 3; j++) {
                // Each stat's share in percent against statdist for the primary genre: within 5
                // points gives +0.75, within 9 gives +0.3, otherwise -0.15. E.g. target 33 and
                // share 30 is within 5.
                if(((float)t.generatedPoints[j + 1] / totalstats*100f) >= staticglobs.statdist[t.genres[0], j] -5
                    && ((float)t.generatedPoints[j + 1] / totalstats * 100f) <= staticglobs.statdist[t.genres[0], j] +5) {
                    t.reviewScores[i] += 0.75f;
                    numofrightchecks++;
                    numofrightgenres++;
                    continue;
                }
                if (((float)t.generatedPoints[j + 1] / totalstats * 100f) >= staticglobs.statdist[t.genres[0], j] - 9
                    && ((float)t.generatedPoints[j + 1] / totalstats * 100f) <= staticglobs.statdist[t.genres[0], j] + 9) {
                    t.reviewScores[i] += 0.3f;
                }else {
                    t.reviewScores[i] -= 0.15f;
                }


            }
            // All three stats inside the ±5 band earn an extra 0.5.
            if(numofrightchecks == 3) {
                t.reviewScores[i] += 0.5f;
            }

        }
        print("Post stat dist " + t.reviewScores[0]);


        for(int i = 0; i < t.reviewScores.Length; i++) {

            // A second tech-point check: meeting the requirement adds 1.25, otherwise the met
            // fraction divided by 3 is added; e.g. 40 of 80 adds about 0.17.
            if(t.generatedPoints[0] >= techreqs[Mathf.Max(0, t.TechLevel - 1)]) {
                t.reviewScores[i] += 1.25f;
            }else {
                t.reviewScores[i] += (float)t.generatedPoints[0] / techreqs[Mathf.Max(0, t.TechLevel - 1)] / 3f;
            }


            
        }
        print("Post tech reqs " + t.reviewScores[0]);



        for(int i = 0; i < t.reviewScores.Length; i++) {
            // highesttech here may be the value clamped to 4 in the platform tech step.
            if(globs.completedGameEngines[t.gameEngine].TechLevel >= highesttech) {
                t.reviewScores[i] += 0.75f;
            }else {
                t.reviewScores[i] -= 0.2f;
                badengine = true;
            }
            // With research 14 done, each review has a 1 in 8 chance of +0.5.
            if(globs.researchstatus[14] && UnityEngine.Random.Range(0,8) == 0) {
                t.reviewScores[i] += 0.5f;
            }

            // A non-positive score is redrawn as the int 0 or 1, and a 1 is halved, so it ends as
            // 0 or 0.5.
            if(t.reviewScores[i] <= 0) {
                t.reviewScores[i] = UnityEngine.Random.Range(0, 2);
                if (t.reviewScores[i] > 0) {
                    t.reviewScores[i] = t.reviewScores[i] / 2f;
                }
            }

        }
        print("Post engine check " + t.reviewScores[0] + " | was engine bad?" + badengine);



        int numofusedgenres = 0;
        int numofusedsecondgenres = 0;
        // Walks backwards so removals don't shift unvisited indices; genresused and whengenreused
        // are parallel lists and must be removed from together.
        for(int i = globs.genresused.Count-1; i >= 0; i--) {
            if(globs.day - globs.whengenreused[i] > genrefreqmax){
                globs.genresused.RemoveAt(i);
                globs.whengenreused.RemoveAt(i);
            }
        }


        for(int i = 0; i < globs.genresused.Count; i++) {
            if (t.genres[0] == globs.genresused[i]) {
                numofusedgenres++;
            }
            if(t.genres[1] == globs.genresused[i]) {
                numofusedsecondgenres++;
            }
        }
        numofusedgenres += numofusedsecondgenres;
        resuedgenretoomuch = false;

        // E.g. the primary genre used 3 times and the secondary twice inside the window sets the
        // flag.
        if(numofusedgenres >= 5) {
            resuedgenretoomuch = true;
        }

        float minscore = 0.5f;
        if(globs.difficulty >= 2) {
            minscore = 2.15f;
        }

        // Each use costs 1/2.1 of a point, e.g. 3 uses cost about 1.43, floored at 0.5 or at 2.15
        // from difficulty 2. The fixed bound of 6 assumes reviewScores holds at least six entries.
        for (int i = 0; i < 6; i++) {
            t.reviewScores[i] = Mathf.Max(minscore, t.reviewScores[i] - numofusedgenres / 2.1f);
        }
       
        
        


        print(t.reviewScores[0] + " | post over use of genres check");


        bool techbreakeract = false;

        int techleveldif = 0;
        // Uses platform slot 0 directly, so a reviewed game needs a valid first platform.
        techleveldif = t.TechLevel - globs.completedHardware[t.platforms[0]].TechLevel;
        if (techleveldif == 0 || techleveldif == 1 || techleveldif == -1) {
            techbreakeract = true;
        }
        // Only a game below its first platform's tech is penalised, 0.7 to 1.1 per level per
        // review; e.g. 2 levels below costs 1.4 to 2.2.
        if (techleveldif < 0) {
            for (int i = 0; i < t.reviewScores.Length; i++) {
                t.reviewScores[i] -= UnityEngine.Random.Range(0.7f, 1.1f) * Mathf.Abs(techleveldif);
            }
        }

        print(t.reviewScores[0] + " POST TECHLEVEL PENALTY - THIS IS NEW");

        //PRICE TOLERANCE

        float averagescore = 0f;
        // Scores are capped at 10 before the platform and price steps.
        for (int i = 0; i < 6; i++) {
            if (t.reviewScores[i] > 10)
                t.reviewScores[i] = 10;
            averagescore += t.reviewScores[i];
        }
        averagescore = averagescore / 6f;

        // Stays -1 for empty platform slots.
        int[] hardwarepricelevels = { -1, -1, -1 };

        for (int i = 0; i < hardwarepricelevels.Length; i++) {
            if(t.platforms[i] >= 0)
                hardwarepricelevels[i] = globs.completedHardware[t.platforms[i]].priceRange;
        }
        bool[] unlikelyplatforms = new bool[3];
        bool[] offtheratingsystem = new bool[3];

        bool goodengine = false;

        // Compares the engine with the game's own tech, unlike the earlier engine check, which
        // used the platforms' tech.
        if(globs.completedGameEngines[t.gameEngine].TechLevel - t.TechLevel >= 0) {
            goodengine = true;
        }





            // A second platform within one tech level of the first sets hmlevels; a third must be
            // within one level of both, or hmlevels is cleared and slot 2 is marked unlikely.
            if (t.platforms[1] > -1) {
            if(Mathf.Abs(globs.completedHardware[t.platforms[1]].TechLevel
                - globs.completedHardware[t.platforms[0]].TechLevel) <= 1) {
                hmlevels = true;
                unlikelyplatforms[0] = false;
                unlikelyplatforms[1] = false;

                if (t.platforms[2] > -1) {
                    if (Mathf.Abs(globs.completedHardware[t.platforms[1]].TechLevel
                        - globs.completedHardware[t.platforms[2]].TechLevel) > 1
                        || Mathf.Abs(globs.completedHardware[t.platforms[0]].TechLevel
                        - globs.completedHardware[t.platforms[2]].TechLevel) > 1) {
                        hmlevels = false;
                        unlikelyplatforms[2] = true;
                    }
                }


            }else {
                // Slot 1 is marked unlikely, and hmlevels stays false.
                unlikelyplatforms[1] = true;
                
                if (t.platforms[2] > -1) {
                    if (Mathf.Abs(globs.completedHardware[t.platforms[1]].TechLevel
                    - globs.completedHardware[t.platforms[2]].TechLevel) > 1
                    || Mathf.Abs(globs.completedHardware[t.platforms[0]].TechLevel
                    - globs.completedHardware[t.platforms[2]].TechLevel) > 1) {
                        hmlevels = false;
                        unlikelyplatforms[2] = true;
                    }
                }


            }
        }



        print("check on mixed platforms? " + hmlevels);

        // Floors at 0.5, then any score still below 1 gets 0.5 to 1.8; e.g. 0.5 becomes 1.0 to
        // 2.3.
        for (int i = 0; i < 6; i++) {
            t.reviewScores[i] = Mathf.Max(0.5f,t.reviewScores[i]); // Just in case we go negative here

            if (t.reviewScores[i] < 1) { // Another bonus for being the irregular low pluck
                t.reviewScores[i] += UnityEngine.Random.Range(0.5f, 1.8f);
            }

        }
        float[] modifiedpricetolerances = new float[3];
        for (int i = 0; i < modifiedpricetolerances.Length; i ++) {
            if(t.platforms[i] >= 0) {
                // The base tolerance comes from the platform's priceSensitivity at the game's
                // priceRange.
                modifiedpricetolerances[i] = globs.completedHardware[t.platforms[i]].priceSensitivity[t.priceRange];
                if (t.esrbRating == globs.completedHardware[t.platforms[i]].esrbRating) {
                    offtheratingsystem[i] = true;
                }
                // Order matters: the 0.2 factor, the tech and engine subtractions, the 0.05 floor,
                // then the +0.1. E.g. 0.8 on an unlikely platform without tech match goes 0.16,
                // then -0.09, then 0.05, then 0.15 with hmlevels.
                if (unlikelyplatforms[i]) {
                    modifiedpricetolerances[i] = modifiedpricetolerances[i] * 0.2f;
                }
                if (!techbreakeract) {
                    modifiedpricetolerances[i] = modifiedpricetolerances[i] - 0.25f;
                }
                if (!goodengine) {
                    modifiedpricetolerances[i] = modifiedpricetolerances[i] - 0.3f;
                }
                if (modifiedpricetolerances[i] < 0.05f) {
                    modifiedpricetolerances[i] = 0.05f;
                }
                if (hmlevels) {
                    modifiedpricetolerances[i] += 0.10f;
                }

            }
            
        }
        // These cuts come after the 0.05 floor, so multi-platform tolerances can fall below it.
        if(t.platforms[1] >= 0) {
            if(t.platforms[2] >= 0) {
                modifiedpricetolerances[0] -= 0.15f;
                modifiedpricetolerances[1] -= 0.2f;
                modifiedpricetolerances[2] -= 0.2f;
            }else {
                modifiedpricetolerances[0] -= 0.15f;
                modifiedpricetolerances[1] -= 0.2f;
            }
        }

        // Recorded only after counting, so the current game never counts as its own reuse.
        globs.genresused.Add(t.genres[0]);
        globs.whengenreused.Add(globs.day);
        if (t.genres[1] >= 0) {
            globs.genresused.Add(t.genres[1]);
            globs.whengenreused.Add(globs.day);
        }

        print(modifiedpricetolerances[0]);
        print(modifiedpricetolerances[1]);
        print(modifiedpricetolerances[2]);
        // Only slot 0 is raised back above zero here.
        if(modifiedpricetolerances[0] < 0) {
            modifiedpricetolerances[0] = 0.01f;
        }
        t.priceSensitivity = modifiedpricetolerances;

        //END PRICE TOLERANCE

        for (int i = 0; i < 6; i++) {
            // Bands are 3 or less, 5.5 or less, 8.5 or less, and above, each with a random suffix
            // from 1 to 11.
            if(t.reviewScores[i] <= 3) {
                t.reviewtext[i] = "rev1a" + UnityEngine.Random.Range(1, 12);
            }
            else if(t.reviewScores[i] <= 5.5f) {
                t.reviewtext[i] = "rev2a" + UnityEngine.Random.Range(1, 12);
            }
            else if(t.reviewScores[i] <= 8.5f) {
                // Suffix 7 survives only on the first draw with a 1 in 50 chance; on the redraw a
                // 7 is replaced by 1 to 5.
                int num = UnityEngine.Random.Range(1, 12);
                if(num == 7 && UnityEngine.Random.Range(0,50) == 1) {
                    // The COOL one
                }else {
                    num = UnityEngine.Random.Range(1, 12);
                    if(num == 7) {
                        num = UnityEngine.Random.Range(1, 6);
                    }
                }

                t.reviewtext[i] = "rev3a" + num;
            }
            else {
                t.reviewtext[i] = "rev4a" + UnityEngine.Random.Range(1, 12);
            }
            // A chosen mention overwrites the text at a random index, not at i, and a later pass
            // of this loop rewrites its own index, so mentions placed earlier can be replaced.
            int mention = UnityEngine.Random.Range(0, 5);

            switch (mention) {
                case 0:
                    if (!goodengine){
                        t.reviewtext[UnityEngine.Random.Range(0,6)] = "revbadengine";
                    }
                    break;
                case 1:
                    if (unlikelyplatforms[0] || unlikelyplatforms[1] || unlikelyplatforms[2]) {
                        t.reviewtext[UnityEngine.Random.Range(0, 6)] = "revbadplatforms";
                    }
                    break;
                case 2:
                    if (techbreakeract && t.generatedPoints[0] >= techreqs[t.TechLevel -1]) {
                        t.reviewtext[UnityEngine.Random.Range(0, 6)] = "revgoodtech";
                    }
                    break;
                case 3:
                    if(percentthemeexact > 0) {
                        t.reviewtext[UnityEngine.Random.Range(0, 6)] = "revgoodthemes";
                    }
                    break;
                case 4:
                    if (percentgenreexact > 0) {
                        t.reviewtext[UnityEngine.Random.Range(0, 6)] = "revgoodgenres";
                    }
                    break;
            }
            // numofrightgenres is compared with 3; when it matches, there is a 1 in 3 chance per
            // pass.
            if(numofrightgenres == 3 && UnityEngine.Random.Range(0,3) == 0) {
                t.reviewtext[UnityEngine.Random.Range(0, 6)] = "revgoodstats";
            }
            // Each pass has a 1 in 2 chance when reuse was flagged.
            if (resuedgenretoomuch && UnityEngine.Random.Range(0,2) == 0) {
                t.reviewtext[UnityEngine.Random.Range(0, 6)] = "revbadreuse";
            }


        }


        //Backed by Publisher
        if (t.isBackedByPublisher) {
            // The average of the six final scores is checked against publisherMinRating. Both the
            // game's and the engine's tech are compared with publisherRequiredPrice.
            bool badrating = false;
            bool badtech = false;
            float tavg = 0f;
            for(int i = 0; i < 6; i++) {
                tavg += t.reviewScores[i];
            }
            tavg = tavg / 6f;
            if(tavg < t.publisherMinRating) {
                badrating = true;
            }
            if(t.TechLevel < t.publisherRequiredPrice || globs.completedGameEngines[t.gameEngine].TechLevel < t.publisherRequiredPrice) {
                badtech = true;
            }

            // The penalty is charged once, even when both conditions fail.
            if(badrating || badtech) {
                globs.expenseothertype(t.publisherPenalty, 1);
            }

            // Message keys: both failures give "badpubboth", tech alone "badpubtech", rating alone
            // "badpubrating".
            if (badtech) {
                if (badrating) {
                    __MessageHandler.NewMessage(null, I2.Loc.LocalizationManager.GetTermTranslation("badpubboth"), true);
                }
                else {
                    __MessageHandler.NewMessage(null, I2.Loc.LocalizationManager.GetTermTranslation("badpubtech"), true);
                }
            }
            else if (badrating) {
                __MessageHandler.NewMessage(null, I2.Loc.LocalizationManager.GetTermTranslation("badpubrating"), true);
            }





        }




    }
    public void releaseHardware(int num) {
        
    }

}
