/*
 * Builds the level table as data: one static array of Level objects, each given an ID and an
 * Enemies array of LevelZone records. Every LevelZone takes two float pairs, w1–w2 and h1–h2, plus
 * two integers en and eb. Its constructor clamps each float into 0 to 1 and stores en and eb
 * unchanged. The table holds 51 entries: the first 36 have eight zones each, and the last 15 have
 * a single zone covering 0 to 1 on both pairs.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds no instance state, so code reaches the data as LevelList.List. C# runs the field
/// initializer once, before the field is first used, so every reader shares the same Level objects
/// and the same LevelZone instances inside them. Because the field is public and not readonly,
/// replacing the array or changing a zone's fields is seen by every later reader.
/// </summary>
public class LevelList {
    /// <summary>
    /// Entries 1 to 35 use one grid. w1–w2 splits 0–1 into 0–0.25, 0.25–0.75 and 0.75–1 inside the
    /// h bands 0–0.4 and 0.6–0.8, while the bands 0.4–0.6 and 0.8–1 each get one zone spanning 0–1,
    /// so the eight zones tile the unit square without gaps. These entries differ only in en and
    /// eb; for example, the second zone is (0,1) at index 1 and (1,0) at index 2. Index and ID
    /// match from 1 to 50. Inserting or reordering entries shifts every later index off its ID.
    /// </summary>
    public static Level[] List = new Level[] {
		//Round 1
		new Level(){ Enemies = new LevelZone[]{//1
				new LevelZone(0.3f, 0.7f, 0.1f, 0.1f, 0, 0),
				new LevelZone(0.25f, 0.75f, 0f, 0.4f,0,0),
				
				new LevelZone(1f - 0.25f, 1f, 0.25f, 0.3f, 0,0),
				
				new LevelZone(0,1, 0.4f, 0.6f, 0,0),
				
				new LevelZone(0,0.5f, 0.55f, 0.65f, 0, 0),
				
				new LevelZone(0.5f, 1f, 0.73f, 0.73f, 1, 0),
				
				new LevelZone(0, 0.5f, 0.8f, 0.85f, 1, 0),
				new LevelZone(0.4f, 1f, 0.9f, 1f, 0, 1),

				
				
				
			} },
		    //Round 2
        new Level() {
            ID=1, Enemies = new LevelZone[]{		
				new LevelZone(0,0.25f, 0f, 0.4f, 1,0),
				new LevelZone(0.25f, 0.75f, 0f, 0.4f, 0,1),
				new LevelZone(0.75f, 1f, 0f, 0.4f, 0,0),

				new LevelZone(0,1, 0.4f, 0.6f, 1,0),

				new LevelZone(0,0.25f, 0.6f, 0.8f, 1,0),
				new LevelZone(0.25f, 0.75f, 0.6f, 0.8f, 0,0),
				new LevelZone(0.75f, 1f, 0.6f, 0.8f, 0,0),

				new LevelZone(0,1, 0.8f, 1f, 2,0)
						
				
			}
        },
		
		//Round 3
        new Level() {
            ID=2, Enemies = new LevelZone[]{		
				new LevelZone(0,0.25f, 0f, 0.4f, 1,0),
				new LevelZone(0.25f, 0.75f, 0f, 0.4f, 1,0),
				new LevelZone(0.75f, 1f, 0f, 0.4f, 1,0),

				new LevelZone(0,1, 0.4f, 0.6f, 0,1),

				new LevelZone(0,0.25f, 0.6f, 0.8f, 1,1),
				new LevelZone(0.25f, 0.75f, 0.6f, 0.8f, 0,1),
				new LevelZone(0.75f, 1f, 0.6f, 0.8f, 0,0),

				new LevelZone(0,1, 0.8f, 1f, 1,1)
						
				
			}
        },
		
		//Round 4
        new Level() {
            ID=3, Enemies = new LevelZone[]{		
				new LevelZone(0,0.25f, 0f, 0.4f, 1,0),
				new LevelZone(0.25f, 0.75f, 0f, 0.4f, 1,0),
				new LevelZone(0.75f, 1f, 0f, 0.4f, 1,0),

				new LevelZone(0,1, 0.4f, 0.6f, 1,1),

				new LevelZone(0,0.25f, 0.6f, 0.8f, 1,0),
				new LevelZone(0.25f, 0.75f, 0.6f, 0.8f, 0,1),
				new LevelZone(0.75f, 1f, 0.6f, 0.8f, 1,0),

				new LevelZone(0,1, 0.8f, 1f, 2,1)
						
				
			}
        },
		
		//Round 5
        new Level() {
            ID=4, Enemies = new LevelZone[]{		
				new LevelZone(0,0.25f, 0f, 0.4f, 1,0),
				new LevelZone(0.25f, 0.75f, 0f, 0.4f, 1,0),
				new LevelZone(0.75f, 1f, 0f, 0.4f, 1,0),

				new LevelZone(0,1, 0.4f, 0.6f, 2,1),

				new LevelZone(0,0.25f, 0.6f, 0.8f, 2,1),
				new LevelZone(0.25f, 0.75f, 0.6f, 0.8f, 1,1),
				new LevelZone(0.75f, 1f, 0.6f, 0.8f, 1,1),

				new LevelZone(0,1, 0.8f, 1f, 3,1)
						
				
			}
        },
		
		//Round 6
        new Level() {
            ID=5, Enemies = new LevelZone[]{		
				new LevelZone(0,0.25f, 0f, 0.4f, 1,1),
				new LevelZone(0.25f, 0.75f, 0f, 0.4f, 1,0),
				new LevelZone(0.75f, 1f, 0f, 0.4f, 1,0),

				new LevelZone(0,1, 0.4f, 0.6f, 1,1),

				new LevelZone(0,0.25f, 0.6f, 0.8f, 2,1),
				new LevelZone(0.25f, 0.75f, 0.6f, 0.8f, 1,1),
				new LevelZone(0.75f, 1f, 0.6f, 0.8f, 0,1),

				new LevelZone(0,1, 0.8f, 1f, 2,2)
						
				
			}
        },
		
		//Round 7
        new Level() {
            ID=6, Enemies = new LevelZone[]{		
				new LevelZone(0,0.25f, 0f, 0.4f, 0,2),
				new LevelZone(0.25f, 0.75f, 0f, 0.4f, 0,0),
				new LevelZone(0.75f, 1f, 0f, 0.4f, 1,0),

				new LevelZone(0,1, 0.4f, 0.6f, 1,1),

				new LevelZone(0,0.25f, 0.6f, 0.8f, 0,1),
				new LevelZone(0.25f, 0.75f, 0.6f, 0.8f, 2,2),
				new LevelZone(0.75f, 1f, 0.6f, 0.8f, 1,1),

				new LevelZone(0,1, 0.8f, 1f, 3,2)
						
				
			}
        },
		
		//Round 8
        new Level() {
            ID=7, Enemies = new LevelZone[]{		
				new LevelZone(0,0.25f, 0f, 0.4f, 2,0),
				new LevelZone(0.25f, 0.75f, 0f, 0.4f, 0,1),
				new LevelZone(0.75f, 1f, 0f, 0.4f, 1,0),

				new LevelZone(0,1, 0.4f, 0.6f, 1,1),

				new LevelZone(0,0.25f, 0.6f, 0.8f, 0,2),
				new LevelZone(0.25f, 0.75f, 0.6f, 0.8f, 1,2),
				new LevelZone(0.75f, 1f, 0.6f, 0.8f, 1,1),

				new LevelZone(0,1, 0.8f, 1f, 3,2)
						
				
			}
        },
		
		//Round 9
        new Level() {
            ID=8, Enemies = new LevelZone[]{		
				new LevelZone(0,0.25f, 0f, 0.4f, 0,3),
				new LevelZone(0.25f, 0.75f, 0f, 0.4f, 1,0),
				new LevelZone(0.75f, 1f, 0f, 0.4f, 1,0),

				new LevelZone(0,1, 0.4f, 0.6f, 1,1),

				new LevelZone(0,0.25f, 0.6f, 0.8f, 0,1),
				new LevelZone(0.25f, 0.75f, 0.6f, 0.8f, 1,2),
				new LevelZone(0.75f, 1f, 0.6f, 0.8f, 0,1),

				new LevelZone(0,1, 0.8f, 1f, 4,2)
						
				
			}
        },
		
		//Round 10
        new Level() {
            ID=9, Enemies = new LevelZone[]{		
				new LevelZone(0,0.25f, 0f, 0.4f, 0,1),
				new LevelZone(0.25f, 0.75f, 0f, 0.4f, 1,0),
				new LevelZone(0.75f, 1f, 0f, 0.4f, 1,0),

				new LevelZone(0,1, 0.4f, 0.6f, 3,1),

				new LevelZone(0,0.25f, 0.6f, 0.8f, 0,1),
				new LevelZone(0.25f, 0.75f, 0.6f, 0.8f, 3,2),
				new LevelZone(0.75f, 1f, 0.6f, 0.8f, 0,1),

				new LevelZone(0,1, 0.8f, 1f, 2,3)
						
				
			}
        },
		
		//Round 11
        new Level() {
            ID=10, Enemies = new LevelZone[]{		
				new LevelZone(0,0.25f, 0f, 0.4f, 0,1),
				new LevelZone(0.25f, 0.75f, 0f, 0.4f, 1,0),
				new LevelZone(0.75f, 1f, 0f, 0.4f, 1,0),

				new LevelZone(0,1, 0.4f, 0.6f, 4,1),

				new LevelZone(0,0.25f, 0.6f, 0.8f, 0,1),
				new LevelZone(0.25f, 0.75f, 0.6f, 0.8f, 2,2),
				new LevelZone(0.75f, 1f, 0.6f, 0.8f, 0,1),

				new LevelZone(0,1, 0.8f, 1f, 3,3)
						
				
			}
        },
		
		//Round 12
        new Level() {
            ID=11, Enemies = new LevelZone[]{		
				new LevelZone(0,0.25f, 0f, 0.4f, 0,1),
				new LevelZone(0.25f, 0.75f, 0f, 0.4f, 1,3),
				new LevelZone(0.75f, 1f, 0f, 0.4f, 1,0),

				new LevelZone(0,1, 0.4f, 0.6f, 1,1),

				new LevelZone(0,0.25f, 0.6f, 0.8f, 0,1),
				new LevelZone(0.25f, 0.75f, 0.6f, 0.8f, 2,2),
				new LevelZone(0.75f, 1f, 0.6f, 0.8f, 0,1),

				new LevelZone(0,1, 0.8f, 1f, 4,3)
						
				
			}
        },
		
		//Round 13
        new Level() {
            ID=12, Enemies = new LevelZone[]{		
				new LevelZone(0,0.25f, 0f, 0.4f, 1,1),
				new LevelZone(0.25f, 0.75f, 0f, 0.4f, 2,0),
				new LevelZone(0.75f, 1f, 0f, 0.4f, 1,1),

				new LevelZone(0,1, 0.4f, 0.6f, 1,1),

				new LevelZone(0,0.25f, 0.6f, 0.8f, 0,1),
				new LevelZone(0.25f, 0.75f, 0.6f, 0.8f, 2,2),
				new LevelZone(0.75f, 1f, 0.6f, 0.8f, 0,1),

				new LevelZone(0,1, 0.8f, 1f, 5,1)
						
				
			}
        },
		
		//Round 14
        new Level() {
            ID=13, Enemies = new LevelZone[]{		
				new LevelZone(0,0.25f, 0f, 0.4f, 0,1),
				new LevelZone(0.25f, 0.75f, 0f, 0.4f, 3,0),
				new LevelZone(0.75f, 1f, 0f, 0.4f, 1,0),

				new LevelZone(0,1, 0.4f, 0.6f, 1,1),

				new LevelZone(0,0.25f, 0.6f, 0.8f, 1,1),
				new LevelZone(0.25f, 0.75f, 0.6f, 0.8f, 2,2),
				new LevelZone(0.75f, 1f, 0.6f, 0.8f, 0,1),

				new LevelZone(0,1, 0.8f, 1f, 6,1)
						
				
			}
        },
		
		//Round 15
        new Level() {
            ID=14, Enemies = new LevelZone[]{		
				new LevelZone(0,0.25f, 0f, 0.4f, 0,1),
				new LevelZone(0.25f, 0.75f, 0f, 0.4f, 1,0),
				new LevelZone(0.75f, 1f, 0f, 0.4f, 1,0),

				new LevelZone(0,1, 0.4f, 0.6f, 1,1),

				new LevelZone(0,0.25f, 0.6f, 0.8f, 1,1),
				new LevelZone(0.25f, 0.75f, 0.6f, 0.8f, 2,2),
				new LevelZone(0.75f, 1f, 0.6f, 0.8f, 2,1),

				new LevelZone(0,1, 0.8f, 1f, 4,2)
						
				
			}
        },
		
		//Round 16
        new Level() {
            ID=15, Enemies = new LevelZone[]{		
				new LevelZone(0,0.25f, 0f, 0.4f, 0,1),
				new LevelZone(0.25f, 0.75f, 0f, 0.4f, 1,0),
				new LevelZone(0.75f, 1f, 0f, 0.4f, 1,0),

				new LevelZone(0,1, 0.4f, 0.6f, 1,2),

				new LevelZone(0,0.25f, 0.6f, 0.8f, 0,1),
				new LevelZone(0.25f, 0.75f, 0.6f, 0.8f, 2,4),
				new LevelZone(0.75f, 1f, 0.6f, 0.8f, 1,1),

				new LevelZone(0,1, 0.8f, 1f, 2,3)
						
				
			}
        },
		
		//Round 17
        new Level() {
            ID=16, Enemies = new LevelZone[]{		
				new LevelZone(0,0.25f, 0f, 0.4f, 2,1),
				new LevelZone(0.25f, 0.75f, 0f, 0.4f, 2,0),
				new LevelZone(0.75f, 1f, 0f, 0.4f, 2,0),

				new LevelZone(0,1, 0.4f, 0.6f, 1,2),

				new LevelZone(0,0.25f, 0.6f, 0.8f, 0,1),
				new LevelZone(0.25f, 0.75f, 0.6f, 0.8f, 2,2),
				new LevelZone(0.75f, 1f, 0.6f, 0.8f, 0,1),

				new LevelZone(0,1, 0.8f, 1f, 4,2)
						
				
			}
        },
		
		//Round 18
        new Level() {
            ID=17, Enemies = new LevelZone[]{		
				new LevelZone(0,0.25f, 0f, 0.4f, 1,1),
				new LevelZone(0.25f, 0.75f, 0f, 0.4f, 1,2),
				new LevelZone(0.75f, 1f, 0f, 0.4f, 1,1),

				new LevelZone(0,1, 0.4f, 0.6f, 1,2),

				new LevelZone(0,0.25f, 0.6f, 0.8f, 0,1),
				new LevelZone(0.25f, 0.75f, 0.6f, 0.8f, 2,2),
				new LevelZone(0.75f, 1f, 0.6f, 0.8f, 0,1),

				new LevelZone(0,1, 0.8f, 1f, 4,3)
						
				
			}
        },
		
		//Round 19
        new Level() {
            ID=18, Enemies = new LevelZone[]{		
				new LevelZone(0,0.25f, 0f, 0.4f, 2,1),	
				new LevelZone(0.25f, 0.75f, 0f, 0.4f, 0,0),//EmptySpace
				new LevelZone(0.75f, 1f, 0f, 0.4f, 2,0),

				new LevelZone(0,1, 0.4f, 0.6f, 1,2),

				new LevelZone(0,0.25f, 0.6f, 0.8f, 0,1),
				new LevelZone(0.25f, 0.75f, 0.6f, 0.8f, 2,2),
				new LevelZone(0.75f, 1f, 0.6f, 0.8f, 0,1),

				new LevelZone(0,1, 0.8f, 1f, 6,2)
						
				
			}
        },
		
		//Round 20
        new Level() {
            ID=19, Enemies = new LevelZone[]{		
				new LevelZone(0,0.25f, 0f, 0.4f, 0,1),
				new LevelZone(0.25f, 0.75f, 0f, 0.4f, 1,0),
				new LevelZone(0.75f, 1f, 0f, 0.4f, 2,0),

				new LevelZone(0,1, 0.4f, 0.6f, 1,2),

				new LevelZone(0,0.25f, 0.6f, 0.8f, 0,1),
				new LevelZone(0.25f, 0.75f, 0.6f, 0.8f, 4,0),
				new LevelZone(0.75f, 1f, 0.6f, 0.8f, 0,1),

				new LevelZone(0,1, 0.8f, 1f, 7,0)
						
				
			}
        },

		//Round 21
        new Level() {
            ID=20, Enemies = new LevelZone[]{		
				new LevelZone(0,0.25f, 0f, 0.4f, 1,0),
				new LevelZone(0.25f, 0.75f, 0f, 0.4f, 0,1),
				new LevelZone(0.75f, 1f, 0f, 0.4f, 1,0),

				new LevelZone(0,1, 0.4f, 0.6f, 0,1),

				new LevelZone(0,0.25f, 0.6f, 0.8f, 0,1),
				new LevelZone(0.25f, 0.75f, 0.6f, 0.8f, 0,2),
				new LevelZone(0.75f, 1f, 0.6f, 0.8f, 0,1),

				new LevelZone(0,1, 0.8f, 1f, 6,2)
						
				
			}
        },
		
		//Round 22
        new Level() {
            ID=21, Enemies = new LevelZone[]{		
				new LevelZone(0,0.25f, 0f, 0.4f, 0,1),
				new LevelZone(0.25f, 0.75f, 0f, 0.4f, 1,0),
				new LevelZone(0.75f, 1f, 0f, 0.4f, 2,0),

				new LevelZone(0,1, 0.4f, 0.6f, 1,2),

				new LevelZone(0,0.25f, 0.6f, 0.8f, 1,1),
				new LevelZone(0.25f, 0.75f, 0.6f, 0.8f, 2,2),
				new LevelZone(0.75f, 1f, 0.6f, 0.8f, 1,1),

				new LevelZone(0,1, 0.8f, 1f, 7,1)
						
				
			}
        },
		
		//Round 23
        new Level() {
            ID=22, Enemies = new LevelZone[]{		
				new LevelZone(0,0.25f, 0f, 0.4f, 1,1),
				new LevelZone(0.25f, 0.75f, 0f, 0.4f, 2,0),
				new LevelZone(0.75f, 1f, 0f, 0.4f, 2,0),

				new LevelZone(0,1, 0.4f, 0.6f, 1,2),

				new LevelZone(0,0.25f, 0.6f, 0.8f, 1,1),
				new LevelZone(0.25f, 0.75f, 0.6f, 0.8f, 2,2),
				new LevelZone(0.75f, 1f, 0.6f, 0.8f, 1,1),

				new LevelZone(0,1, 0.8f, 1f, 6,2)
						
				
			}
        },
		
		//Round 24
        new Level() {
            ID=23, Enemies = new LevelZone[]{		
				new LevelZone(0,0.25f, 0f, 0.4f, 1,1),
				new LevelZone(0.25f, 0.75f, 0f, 0.4f, 2,0),
				new LevelZone(0.75f, 1f, 0f, 0.4f, 2,0),

				new LevelZone(0,1, 0.4f, 0.6f, 1,2),

				new LevelZone(0,0.25f, 0.6f, 0.8f, 1,1),
				new LevelZone(0.25f, 0.75f, 0.6f, 0.8f, 2,2),
				new LevelZone(0.75f, 1f, 0.6f, 0.8f, 1,1),
				new LevelZone(0,1, 0.8f, 1f, 6,2)
						
				
			}
        },
		
		//Round 25
        new Level() {
            ID=24, Enemies = new LevelZone[]{		
				new LevelZone(0,0.25f, 0f, 0.4f, 1,1),
				new LevelZone(0.25f, 0.75f, 0f, 0.4f, 2,0),
				new LevelZone(0.75f, 1f, 0f, 0.4f, 2,0),

				new LevelZone(0,1, 0.4f, 0.6f, 1,2),

				new LevelZone(0,0.25f, 0.6f, 0.8f, 1,1),
				new LevelZone(0.25f, 0.75f, 0.6f, 0.8f, 2,2),
				new LevelZone(0.75f, 1f, 0.6f, 0.8f, 1,1),

				new LevelZone(0,1, 0.8f, 1f, 6,2)
						
				
			}
        },
		
		//Round 26
        new Level() {
            ID=25, Enemies = new LevelZone[]{		
				new LevelZone(0,0.25f, 0f, 0.4f, 1,1),
				new LevelZone(0.25f, 0.75f, 0f, 0.4f, 2,0),
				new LevelZone(0.75f, 1f, 0f, 0.4f, 2,0),

				new LevelZone(0,1, 0.4f, 0.6f, 1,2),

				new LevelZone(0,0.25f, 0.6f, 0.8f, 1,1),
				new LevelZone(0.25f, 0.75f, 0.6f, 0.8f, 2,2),
				new LevelZone(0.75f, 1f, 0.6f, 0.8f, 1,1),
				new LevelZone(0,1, 0.8f, 1f, 6,2)
						
				
			}
        },
		
		//Round 27
        new Level() {
            ID=26, Enemies = new LevelZone[]{		
				new LevelZone(0,0.25f, 0f, 0.4f, 2,1),
				new LevelZone(0.25f, 0.75f, 0f, 0.4f, 0,1),
				new LevelZone(0.75f, 1f, 0f, 0.4f, 2,2),

				new LevelZone(0,1, 0.4f, 0.6f, 2,2),

				new LevelZone(0,0.25f, 0.6f, 0.8f, 1,1),
				new LevelZone(0.25f, 0.75f, 0.6f, 0.8f, 2,2),
				new LevelZone(0.75f, 1f, 0.6f, 0.8f, 1,1),

				new LevelZone(0,1, 0.8f, 1f, 3,4)
						
				
			}
        },
		
		//Round 28
        new Level() {
            ID=27, Enemies = new LevelZone[]{		
				new LevelZone(0,0.25f, 0f, 0.4f, 2,1),
				new LevelZone(0.25f, 0.75f, 0f, 0.4f, 0,1),
				new LevelZone(0.75f, 1f, 0f, 0.4f, 2,2),

				new LevelZone(0,1, 0.4f, 0.6f, 2,2),

				new LevelZone(0,0.25f, 0.6f, 0.8f, 1,1),
				new LevelZone(0.25f, 0.75f, 0.6f, 0.8f, 2,2),
				new LevelZone(0.75f, 1f, 0.6f, 0.8f, 1,1),

				new LevelZone(0,1, 0.8f, 1f, 3,4)
						
				
			}
        },
		
		//Round 29
        new Level() {
            ID=28, Enemies = new LevelZone[]{		
				new LevelZone(0,0.25f, 0f, 0.4f, 2,1),
				new LevelZone(0.25f, 0.75f, 0f, 0.4f, 0,1),
				new LevelZone(0.75f, 1f, 0f, 0.4f, 2,2),

				new LevelZone(0,1, 0.4f, 0.6f, 2,2),

				new LevelZone(0,0.25f, 0.6f, 0.8f, 1,1),
				new LevelZone(0.25f, 0.75f, 0.6f, 0.8f, 2,2),
				new LevelZone(0.75f, 1f, 0.6f, 0.8f, 1,1),

				new LevelZone(0,1, 0.8f, 1f, 3,4)
						
				
			}
        },
		
		//Round 30
        new Level() {
            ID=29, Enemies = new LevelZone[]{		
				new LevelZone(0,0.25f, 0f, 0.4f, 1,2),
				new LevelZone(0.25f, 0.75f, 0f, 0.4f, 2,1),
				new LevelZone(0.75f, 1f, 0f, 0.4f, 1,2),

				new LevelZone(0,1, 0.4f, 0.6f, 2,2),

				new LevelZone(0,0.25f, 0.6f, 0.8f, 0,1),
				new LevelZone(0.25f, 0.75f, 0.6f, 0.8f, 2,2),
				new LevelZone(0.75f, 1f, 0.6f, 0.8f, 0,1),

				new LevelZone(0,1, 0.8f, 1f, 6,2)
						
				
			}
        },
		
		//Round 31
        new Level() {
            ID=30, Enemies = new LevelZone[]{		
				new LevelZone(0,0.25f, 0f, 0.4f, 0,0),
				new LevelZone(0.25f, 0.75f, 0f, 0.4f, 0,0),
				new LevelZone(0.75f, 1f, 0f, 0.4f, 0,0),

				new LevelZone(0,1, 0.4f, 0.6f, 0,5),

				new LevelZone(0,0.25f, 0.6f, 0.8f, 0,0),
				new LevelZone(0.25f, 0.75f, 0.6f, 0.8f, 0,0),
				new LevelZone(0.75f, 1f, 0.6f, 0.8f, 0,0),

				new LevelZone(0,1, 0.8f, 1f, 5,0)
						
				
			}
        },
		
		//Round 32
        new Level() {
            ID=31, Enemies = new LevelZone[]{		
				new LevelZone(0,0.25f, 0f, 0.4f, 1,2),
				new LevelZone(0.25f, 0.75f, 0f, 0.4f, 2,1),
				new LevelZone(0.75f, 1f, 0f, 0.4f, 1,2),

				new LevelZone(0,1, 0.4f, 0.6f, 2,2),

				new LevelZone(0,0.25f, 0.6f, 0.8f, 0,1),
				new LevelZone(0.25f, 0.75f, 0.6f, 0.8f, 2,2),
				new LevelZone(0.75f, 1f, 0.6f, 0.8f, 0,1),

				new LevelZone(0,1, 0.8f, 1f, 6,2)
						
				
			}
        },
		
		//Round 33
        new Level() {
            ID=32, Enemies = new LevelZone[]{		
				new LevelZone(0,0.25f, 0f, 0.4f, 1,2),
				new LevelZone(0.25f, 0.75f, 0f, 0.4f, 2,1),
				new LevelZone(0.75f, 1f, 0f, 0.4f, 1,2),

				new LevelZone(0,1, 0.4f, 0.6f, 2,2),

				new LevelZone(0,0.25f, 0.6f, 0.8f, 0,1),
				new LevelZone(0.25f, 0.75f, 0.6f, 0.8f, 2,2),
				new LevelZone(0.75f, 1f, 0.6f, 0.8f, 0,1),

				new LevelZone(0,1, 0.8f, 1f, 6,2)
						
				
			}
        },
		
		//Round 34
        new Level() {
            ID=33, Enemies = new LevelZone[]{		
				new LevelZone(0,0.25f, 0f, 0.4f, 1,2),
				new LevelZone(0.25f, 0.75f, 0f, 0.4f, 2,1),
				new LevelZone(0.75f, 1f, 0f, 0.4f, 1,2),

				new LevelZone(0,1, 0.4f, 0.6f, 2,2),

				new LevelZone(0,0.25f, 0.6f, 0.8f, 0,1),
				new LevelZone(0.25f, 0.75f, 0.6f, 0.8f, 2,2),
				new LevelZone(0.75f, 1f, 0.6f, 0.8f, 0,1),

				new LevelZone(0,1, 0.8f, 1f, 6,2)
						
				
			}
        },
		
		//Round 35
        new Level() {
            ID=34, Enemies = new LevelZone[]{		
				new LevelZone(0,0.25f, 0f, 0.4f, 1,2),
				new LevelZone(0.25f, 0.75f, 0f, 0.4f, 2,1),
				new LevelZone(0.75f, 1f, 0f, 0.4f, 1,2),

				new LevelZone(0,1, 0.4f, 0.6f, 2,2),

				new LevelZone(0,0.25f, 0.6f, 0.8f, 0,1),
				new LevelZone(0.25f, 0.75f, 0.6f, 0.8f, 2,2),
				new LevelZone(0.75f, 1f, 0.6f, 0.8f, 0,1),

				new LevelZone(0,1, 0.8f, 1f, 6,2)
						
				
			}
        },
		
		//Round 36
        new Level() {
            ID=35, Enemies = new LevelZone[]{		
				new LevelZone(0,0.25f, 0f, 0.4f, 1,2),
				new LevelZone(0.25f, 0.75f, 0f, 0.4f, 2,1),
				new LevelZone(0.75f, 1f, 0f, 0.4f, 1,2),

				new LevelZone(0,1, 0.4f, 0.6f, 2,2),

				new LevelZone(0,0.25f, 0.6f, 0.8f, 0,1),
				new LevelZone(0.25f, 0.75f, 0.6f, 0.8f, 2,2),
				new LevelZone(0.75f, 1f, 0.6f, 0.8f, 0,1),

				new LevelZone(0,1, 0.8f, 1f, 6,2)
						
				
			}
        },
		//Special
        new Level() {
            ID=36, Enemies = new LevelZone[]{		
				new LevelZone(0,1, 0f, 1f, 12,5)
			}
        },
		new Level() {
            ID=37, Enemies = new LevelZone[]{		
				new LevelZone(0,1, 0f, 1f, 12,5)
			}
        },
		new Level() {
            ID=38, Enemies = new LevelZone[]{		
				new LevelZone(0,1, 0f, 1f, 12,5)
			}
        },
		new Level() {
            ID=39, Enemies = new LevelZone[]{		
				new LevelZone(0,1, 0f, 1f, 12,5)
			}
        },
		new Level() {
            ID=40, Enemies = new LevelZone[]{		
				new LevelZone(0,1, 0f, 1f, 13,6)
			}
        },
		new Level() {
            ID=41, Enemies = new LevelZone[]{		
				new LevelZone(0,1, 0f, 1f, 13,6)
			}
        },
		new Level() {
            ID=42, Enemies = new LevelZone[]{		
				new LevelZone(0,1, 0f, 1f, 13,6)
			}
        },
		new Level() {
            ID=43, Enemies = new LevelZone[]{		
				new LevelZone(0,1, 0f, 1f, 13,6)
			}
        },
		new Level() {
            ID=44, Enemies = new LevelZone[]{		
				new LevelZone(0,1, 0f, 1f, 13,6)
			}
        },
		new Level() {
            ID=45, Enemies = new LevelZone[]{		
				new LevelZone(0,1, 0f, 1f, 13,6)
			}
        },
		new Level() {
            ID=46, Enemies = new LevelZone[]{		
				new LevelZone(0,1, 0f, 1f, 13,6)
			}
        },
		new Level() {
            ID=47, Enemies = new LevelZone[]{		
				new LevelZone(0,1, 0f, 1f, 13,7)
			}
        },
		new Level() {
            ID=48, Enemies = new LevelZone[]{		
				new LevelZone(0,1, 0f, 1f, 13,7)
			}
        },
		new Level() {
            ID=49, Enemies = new LevelZone[]{		
				new LevelZone(0,1, 0f, 1f, 13,7)
			}
        },
		new Level() {
            ID=50, Enemies = new LevelZone[]{		
				new LevelZone(0,1, 0f, 1f, 14,7)
			}
        },
    };
}

/// <summary>
/// Stores one zone as two float pairs and two integers. Its fields are public and mutable, so the
/// 0-to-1 range holds only at construction: later assignments to w1, w2, h1 or h2 are not clamped.
/// In the table, index 0 sets no ID, so it keeps Level's default. Its zones overlap, its 1f - 0.25f
/// evaluates to 0.75, and two of its zones have h1 equal to h2 (0.1 and 0.73), which this class
/// accepts. The single zones at indexes 36 to 50 have en going from 12 up to 14 and eb from 5 up to
/// 7.
/// </summary>
public class LevelZone {
    /// <summary>
    /// Kept within 0 to 1. Every table entry passes w1 no greater than w2, though nothing here
    /// enforces that order.
    /// </summary>
    public float w1;
    public float w2;
    /// <summary>
    /// Kept within 0 to 1. Every table entry passes h1 no greater than h2; equal values, as in two
    /// zones at index 0, are stored as given.
    /// </summary>
    public float h1;
    public float h2;
    /// <summary>
    /// Not clamped or validated. In the table, en ranges from 0 to 14, and a negative argument
    /// would be stored unchanged.
    /// </summary>
    public int en;
    /// <summary>
    /// Not clamped either. Its table values range from 0 to 7; at index 30 only two zones have a
    /// non-zero en or eb.
    /// </summary>
    public int eb;
    /// <summary>
    /// Assigns all six fields first, then overwrites any out-of-range float with the nearer bound,
    /// so each stored float equals min(max(x, 0), 1). Example: LevelZone(-0.2f, 1.5f, 0.3f, 0.3f,
    /// 2, 1) stores w1 = 0, w2 = 1, h1 = h2 = 0.3, en = 2 and eb = 1. A NaN argument fails every
    /// comparison below and is stored as NaN.
    /// </summary>
    public LevelZone(float w1, float w2, float h1, float h2, int en, int eb) {
        // The this. prefix is required because each parameter shadows the field of the same name.
        // Without it, the line would assign the parameter to itself and leave the field at its
        // default of 0.
        this.w1 = w1;
        this.w2 = w2;
        this.h1 = h1;
        this.h2 = h2;
        this.en = en;
        this.eb = eb;
        // These tests read the parameters, not the fields. Both hold the same value at this point,
        // so the outcome is identical, and each field is clamped from its own argument only.
        if (w1 < 0) {
            // The bounds are inclusive: exactly 0 or exactly 1 fails both tests and is stored as
            // given, as with the 0 and 1 used throughout the table.
            this.w1 = 0;
        }
        // A separate if rather than else-if gives the same result, since no value is both below 0
        // and above 1, so at most one test in each pair fires.
        if (w1 > 1) {
            this.w1 = 1;
        }
        // w2 is clamped independently of w1, so the arguments 1.2 and -0.5 become w1 = 1 and w2 =
        // 0. The pair then ends up reversed, because nothing compares the two.
        if (w2 < 0) {
            this.w2 = 0;
        }
        // For all table entries the w arguments already lie in 0 to 1, so neither of the w2
        // branches changes anything for the shown data.
        if (w2 > 1) {
            this.w2 = 1;
        }
        // The h pair follows the same rule as the w pair, and every h value in the table is
        // already within 0 to 1.
        if (h1 < 0) {
            this.h1 = 0;
        }
        // An h1 above 1 is stored as 1. If h2 is also at least 1, the zone then has h1 equal to
        // h2, which is accepted like the equal pairs at index 0.
        if (h1 > 1) {
            this.h1 = 1;
        }
        // This is ordinary float comparison with no tolerance, so a value as small as -0.0001f is
        // still raised to exactly 0.
        if (h2 < 0) {
            this.h2 = 0;
        }
        // Likewise, 1.0000001f counts as above 1 and becomes exactly 1, while 0.9999999f is kept
        // as it is.
        if (h2 > 1) {
            this.h2 = 1;
        }
    }
}
