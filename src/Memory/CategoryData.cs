/*
 * Asset holding one category's index and name, with its sprites for cards, background, board,
 * blockReverse and shadow, plus an additional GameObject.
 */
using UnityEngine;
using System.Collections.Generic; 

namespace Memory
{
    [CreateAssetMenu(fileName = "Category", menuName = "Menu/Category")]
    public class CategoryData : ScriptableObject
    {
        public int index;
        public string category;
        public List<Sprite> textures;
        public Sprite background;
        public Sprite board;
        public GameObject additional;
        public List<Sprite> blockReverse;
        public Sprite shadow;
    }
}
