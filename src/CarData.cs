/*
 * Holds inspector-set data for four LevelupPart upgrades, each with an int cost array; the first
 * also has sprites.
 */
using UnityEngine;

public class CarData : MonoBehaviour {
   
    public LevelupPart part1;
    public int[] costpart1;
    public Sprite[] costpart_1;

    public LevelupPart part2;
    public int[] costpart2;

    public LevelupPart part3;
    public int[] costpart3;

    public LevelupPart part4;
    public int[] costpart4;

	void Start () {
	
	}

	void Update () {
	
	}
}
