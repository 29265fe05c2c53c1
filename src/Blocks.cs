/*
 * A numbered block, set up through EnableBlock with a health value and a material. The block shows
 * its health on a TextMesh. Trigger hits from bullet-tagged colliders subtract damage scaled by
 * the tag and add that damage to the score. A rocket or doublehit destroys it outright.
 * Destruction does not deactivate the object: it clears the label, hides the mesh, moves the block
 * to OtherLayer and replays the shared BlockBlast particle. GetIsBlast lets another caller destroy
 * a weak block that is far from the player and in line with it.
 */
using UnityEngine;

public class Blocks : MonoBehaviour
{
    public TextMesh number;
    /// <summary>
    /// Overwritten from LevelManager on every enable, so this default applies only if that lookup
    /// is skipped.
    /// </summary>
    private float BulletDamage = 1.0f;
    private float health;
    bool isTopBlock;
    private ParticleSystem BlockBlast;
    /// <summary>
    /// Set by the first bullet, bullet2 or rocket hit, so dist and Xdist record the player's
    /// position at that first hit only. Cleared by OnEnable and EnableBlock.
    /// </summary>
    private bool isSwitched;
    private bool isBlast;
    private RaycastHit hit;
    private bool IsCasting;
    private float dist;
    private float Xdist;
    
    public void OnEnable()
    {
        isSwitched = false;
        isBlast = false;

        LevelManager levelManager = FindObjectOfType<LevelManager>();
        BulletDamage = levelManager.GetBulletDamage();
    }

    public void ApplyBlockMesh(Mesh BlockMesh)
    {
        this.GetComponent<MeshFilter>().mesh = BlockMesh;
    }

    // Health and Color
    public void EnableBlock(int HealthValue, Material colorValue)
    {
        
        isSwitched = false;
        isTopBlock = false;
        dist = 0.0f;
        Xdist = 0.0f;
        health = HealthValue;
        GetComponent<MeshRenderer>().material = colorValue;
        // Label examples: health 2500 shows "2.50" over "K" using the N format's two decimals; 150
        // shows "150"; 7 shows "07" in the larger font.
        if (health >= 1000.0f)
        {
            number.fontSize = 50;
            number.text = (health / 1000.0f).ToString("N") + "\nK";
        }
        else if (health >= 100.0f)
        {
            number.fontSize = 50;
            number.text = health.ToString("00");
        }
        else
        {
            number.fontSize = 70;
            number.text = health.ToString("00");
        }
    }

    private void OnTriggerEnter(Collider collision)
    {
        // A bullet2X hit does not set isSwitched, so it never records the distances GetIsBlast
        // checks.
        if (!isSwitched)
        {
            if (collision.tag == "bullet" || collision.tag == "bullet2" || collision.tag == "rocket")
            {
                isSwitched = true;
                Vector3 playerPosition = FindObjectOfType<Player>().transform.position;
                dist = Vector3.Distance(transform.position, playerPosition);
                Xdist = Mathf.Abs(playerPosition.x - transform.position.x);
            }
        }
        
        // Damage per hit is the level's bullet damage times 1 for bullet, 2 for bullet2 and 4 for
        // bullet2X.
        if(collision.tag == "bullet")
        {
            GetDamage(BulletDamage);
        }
        else if (collision.tag == "bullet2")
        {
            GetDamage(BulletDamage * 2);
        }
        else if (collision.tag == "bullet2X")
        {
            GetDamage(BulletDamage * 4);
        }
        // A rocket destroys the block whatever its health and scores the health left, so a block
        // at 40 gives 40.
        if(collision.tag == "rocket")
        {
            AudioManager.Instance.StopAudio(AudioName.RocketShoot);
            UIManager.Instance.IncreaseScore(health);
            Destruction();
        }
        // Destroys this block, then casts a ray upward from 1 unit above and 0.6 back. If the
        // first collider it hits is enemy-tagged, the DoubleHit projectile and that block are
        // destroyed too; the hit object must carry Blocks.
        if(collision.tag == "doublehit")
        {
            IsCasting = true;
            AudioManager.Instance.StopAudio(AudioName.RocketShoot);
            UIManager.Instance.IncreaseScore(health);
            Destruction();

            if(IsCasting && Physics.Raycast(transform.position + new Vector3(0.0f, 1.0f, -0.6f),Vector3.up, out hit))
            {
                if (hit.collider.tag == Constants.EnemyTag)
                {
                    Debug.Log(hit.collider.name);
                    collision.gameObject.GetComponent<DoubleHit>().Destruction();
                    hit.collider.gameObject.GetComponent<Blocks>().Destruction();
                    IsCasting = false;
                }
            }
        }
    }

    public bool GetIsBlast()
    {
        // Example: health 8, dist 20 and Xdist 0.3 pass all three tests, so the block is destroyed
        // and true is returned. Health 12 returns false with no change.
        if (health < 10.0f && dist > 16.0f && Xdist < 0.5f)
        {
            Destruction();
            return true;
        }
        else
        {
            return false;
        }
    }

    public void GetDamage(float damage)
    {
        // The score gets the full damage even when it exceeds the health left, so a hit of 4 on a
        // block at 1 scores 4.
        UIManager.Instance.IncreaseScore(damage);
        health -= damage;

        if (health >= 1000.0f)
        {
            number.fontSize = 50;
            number.text = (health / 1000.0f).ToString("N")+"\nK";
        }
        else if (health >= 100.0f)
        {
            number.fontSize = 50;
            number.text = health.ToString("00");
        }
        else
        {
            number.fontSize = 70;
            number.text = health.ToString("00");
        }

        AudioManager.Instance.PlayAudio(AudioName.BoxHit);
        // The block's parent must carry NumberBlocks, which shows the hit particle at this block.
        transform.parent.GetComponent<NumberBlocks>().ActivateBulletParticle(transform);
        if (health <= 0.0f)
        {
            // Health can go negative here; Destruction runs at zero or below.
            Destruction();
        }
    }

    public void Destruction()
    {
        number.text = string.Empty;
        this.gameObject.GetComponent<MeshRenderer>().enabled = false;
        // The layer change from EnemyLayer 9 to OtherLayer 12 is what marks the block as gone,
        // since the object stays active.
        this.gameObject.layer = Constants.OtherLayer;
        isTopBlock = true;
        AudioManager.Instance.PlayAudio(AudioName.BoxBlast);
        
        // One scene object named BlockBlast is shared by every block. Each destruction moves it
        // 2.5 units toward -z of this block and restarts it there.
        BlockBlast = GameObject.Find("BlockBlast").GetComponent<ParticleSystem>();
        BlockBlast.gameObject.transform.position = transform.position + (new Vector3(0.0f, 0.0f, -2.5f));
        BlockBlast.Play();
    }
    
}
