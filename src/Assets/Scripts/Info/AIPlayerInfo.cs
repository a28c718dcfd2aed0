/*
 * Static lookup tables for AI opponents: name lists and integer skill arrays (forehand, backhand,
 * speed, serve, net play, shot precision), one set for men and one for women, plus a rank list.
 * The class computes nothing. Every field is a public static array that is not readonly, so any
 * code can read or overwrite an entry, and a change is seen by every later reader.
 */
using UnityEngine;

public class AIPlayerInfo
{
    /// <summary>
    /// Names for the men's side; the skill arrays below hold 32 values each.
    /// </summary>
    public static string[] AI_Man_Name ={
        "Zverev", "agassi", "seppi","Roddick", "Murray", "Berdych",
        "Martín", "Ferrer","goffin", "Thiem", "Fognini", "Lopez",
        "Verdasco","Dimitrov","Kuerten", "Isner","Ferrero", "Khachanov",
        "Anderson","Kyrgios","Hewitt", "Cilic", "Wilander", "Raonic",
        "Djokovic", "Sampras","Nadal", "Gasque", "Federer",
        "Tsitsipas", "Tsonga", "Wawrinka","Copilla"
    };
    /// <summary>
    /// Skill values on the men's side tend to fall from earlier to later positions. For example,
    /// forehand goes from 98 at index 0 down to 70 at index 31.
    /// </summary>
    public static int[] AI_Man_Forehand={
        98, 97, 98, 97, 95, 92, 95, 94, 90, 90, 90, 90, 88, 90, 88, 88, 88, 85,
        80, 80, 76, 80, 75, 75, 75, 70, 60, 70, 70, 70, 70, 70
    };//正手区分

    public static int[] AI_Man_Backhand={
        90, 85, 88, 88, 85, 80, 85, 78, 78, 88, 85, 75, 80, 85, 78, 76, 75, 80,
        60, 70, 70, 75, 70, 60, 60, 60, 50, 60, 60, 50, 60, 60
    };//反手区分

    public static int[] AI_Man_Speed = {
        99, 97, 95, 97, 99, 92, 90, 88, 90, 88, 88, 88, 85, 88, 85, 80, 80, 85,
        82, 84, 84, 85, 83, 80, 80, 80, 80, 80, 80, 80, 80, 80
    };//速度区分

    public static int[] AI_Man_Serveice = {
        99, 97, 95, 96, 98, 93, 90, 95, 94, 90, 92, 92, 92, 92, 92, 92, 92, 92,
        88, 88, 88, 88, 86, 86, 85, 85, 86, 85, 84, 80, 82, 80
    };//发球区分

    /// <summary>
    /// The lowest skill values appear in the net-play arrays, with 45 at index 8 here. Across all
    /// skill arrays the values run from 45 to 99.
    /// </summary>
    public static int[] AI_Man_NetAttack = {
        75, 75, 60, 70, 65, 75, 50, 80, 45, 78,60 , 75, 75, 70, 75, 60,60,50,
        60, 60, 55, 78, 60, 60, 70, 60, 70, 70, 60, 70, 75, 70
    };//网前区分

    public static int[] AI_Man_Precision = {
        97, 97, 95, 98, 98, 92, 92, 90, 90, 88, 88, 88, 88, 90, 88, 85,84,90,
        80, 80, 85, 85, 82, 80, 80, 80, 80, 80, 80, 80, 80, 80
    };//击球精准度区分
    /// <summary>
    /// Names for the women's side; the list has 32 entries.
    /// </summary>
    public static string[] AI_Girl_Name = { "Cornet", "Anastasia", "Batoly", 
    "Bochards", "Caroline", "Cybalkova", "Flipkens",
        "Halap", "Jacqueline", "Henin", "Pliskova","Kerber", "Kirilenko",
        "kusnitsova", "Kvitova","LI NA", "Lisicki",
        "Makarova", "Maria", "Martina", "Seles","Blanco","Rebecca", "Safarova",
        "Selena",
        "Stosur", "Suarez", "Victoria", "Visnena",
        "WILLIAMS" ,"Аnna", "Sharapova"
    };
    /// <summary>
    /// Many of the women's skill values are identical to the men's at the same index. Women's
    /// backhand and serve differ only near the start.
    /// </summary>
    public static int[] AI_Girl_Forehand = {
        98, 97, 95, 94, 98, 92, 95, 94, 90, 90, 90, 90, 88, 90, 88, 88, 88, 85,
        80, 80, 76, 80, 75, 75, 75, 70, 60, 70, 70, 70, 70, 70
    };//正手区分

    public static int[] AI_Girl_Backhand = {
        80, 85, 88, 80, 85, 80, 85, 78, 78, 88, 85, 75, 80, 85, 78, 76, 75, 80,
        60, 70, 70, 75, 70, 60, 60, 60, 50, 60, 60, 50, 60, 60
    };//反手区分

    public static int[] AI_Girl_Speed = {
        97, 97, 95, 93, 99, 92, 90, 88, 90, 88, 88, 88, 85, 88, 85, 80, 80, 85,
        82, 84, 84, 85, 80, 80, 80, 80, 80, 80, 80, 80, 80, 80
    };//速度区分

    public static int[] AI_Girl_Serveice = {
        90, 97, 95, 96, 98, 93, 90, 95, 94, 90, 92, 92, 92, 92, 92, 92, 92, 92,
        88, 88, 88, 88, 86, 86, 85, 85, 86, 85, 84, 80, 82, 80
    };//发球区分

    public static int[] AI_Girl_NetAttack = {
        65, 75, 65, 50, 65, 75, 50, 80, 45, 78,60 , 75, 75, 70, 75, 60, 60, 50,
        60, 60, 55, 78, 60, 60, 70, 60, 70, 70, 60, 70, 75, 70
    };//网前区分

    public static int[] AI_Girl_Precision = {
        97, 97, 95, 98, 98, 92, 92, 90, 90, 88, 88, 88, 88, 90, 88, 85, 84,90,
        80, 80, 85, 85, 82, 80, 80, 80, 80, 80, 80, 80, 80, 80
    };//击球精准度区分
	
	/// <summary>
	/// Holds 1 through 32 in order, so the value at index i is i + 1. For example, index 0 gives 1
	/// and index 31 gives 32.
	/// </summary>
	public static int[] capacityRank={
     1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17,18,19,20,21,22,23,24,25,26,27,28,29,30,31,32
    };
}
