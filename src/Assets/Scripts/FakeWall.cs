/*
 * An Attack-tagged collider entering hides fakeBackground and destroys this wall object.
 */
using UnityEngine;

public class FakeWall : MonoBehaviour
{
    public GameObject fakeBackground;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Attack")
        {
            fakeBackground.SetActive(false);

            Destroy(gameObject);
        }
    }
}
