/*
 * Fills a row by cloning the prefab to its right, spaced by its untrimmed sprite width.
 */
using UnityEngine;

public class TileTexture : GameBehaviour
{
    public GameObject prefab;
    public int numberOfCopies = 10;

    void Awake()
    {
        float width = prefab.GetComponent<tk2dSprite>().GetUntrimmedBounds().size.x;

        // Starting at 1 counts the prefab itself as the first tile, so the default of 10 makes 9
        // clones at x + width, x + 2·width and so on.
        for (int i = 1; i < numberOfCopies; i++)
        {
            Vector3 vec = new Vector3(
                prefab.transform.position.x + (i * width),
                prefab.transform.position.y,
                0);

            GameObject obj = (GameObject)GameObject.Instantiate(prefab, vec, prefab.transform.rotation);
            obj.name = "_"+obj.name;
            obj.transform.parent = this.transform;
        }
    }
}
