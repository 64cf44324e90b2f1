/*
 * Drives one fighter in a two-character Unity fight, either from the on-screen joystick or from a
 * timed random AI, chosen by the AiOrPlayer string ("Player" or "Ai"). Update reads input or runs
 * the AI distance bands, recharges the special throw and times the short hit-collider windows.
 * FixedUpdate turns the flags set there (attackfist, legattack, Jump) into physics and animator
 * triggers. Incoming trigger contacts tagged Weapon, Fist or Leg cost health and play effects and
 * sound; at zero health they set the shared GameManager.gameEnd flag. Each fighter caches the
 * other fighter's CharacterMovement through enemy to measure the horizontal gap between them.
 */
using UnityEngine;

public class CharacterMovement : MonoBehaviour
{
    //character motion
    public Rigidbody2D rb;
    public Animator anim;
    /// <summary>
    /// Horizontal joystick value for the player; its sign picks the walking direction and
    /// MovementFunction scales it by speed.
    /// </summary>
    private float movementX;

    /// <summary>
    /// Pending flags read by Update: while one is set, the matching BoxCollider2D is switched on
    /// and counted down over fisttotaltime or legtotaltime.
    /// </summary>
    private bool fistcolliderenabled;
    private bool legcolliderenabled;

    public float speed;

    private bool Jump;
    public float JumpForce;
    /// <summary>
    /// Set true on contact with a "ground"-tagged collider and false on a jump; jumping, player
    /// walking and every AI decision require it.
    /// </summary>
    public bool OnGround;

    /// <summary>
    /// Derived from localScale each time it is needed: exactly (1,1,1) means facing left, and any
    /// other scale means facing right.
    /// </summary>
    private bool faceright;
    /// <summary>
    /// Request to spawn the thrown weapon; AttackWepFunction or gunshot consumes it and clears it.
    /// </summary>
    public bool attackwep;

    public GameObject hand;
    public GameObject weapon;


    /// <summary>
    /// Either "Player" or "Ai"; any other value leaves input, AI and attack handling idle, though
    /// fist and leg hits are still taken.
    /// </summary>
    public string AiOrPlayer;

    /// <summary>
    /// Hit effect prefabs indexed by attack kind: 0 for weapon hits not matched by name, 1 for fist
    /// hits, 2 for leg hits.
    /// </summary>
    public GameObject[] hiteffect;

    public bool attackfist;
    public GameObject fist;
    private BoxCollider2D fistcollider;

    public GameObject leg;
    private BoxCollider2D legcollider;
    public bool legattack;
    
    /// <summary>
    /// Name of this fighter's own weapon object; weapon triggers carrying this exact name are
    /// ignored, so a fighter is not hurt by its own weapon.
    /// </summary>
    public string wepname;

    public GameObject olegwep;
    public GameObject vitalywep;
    public GameObject arsenwep;

    /// <summary>
    /// Spawn point for the muzzle flash and for the projectile fired by gunshot.
    /// </summary>
    public GameObject shootspot;
    public GameObject gunfire;
    public GameObject bullet;

    public GameObject enemy;
    private CharacterMovement enemyCM;

    /// <summary>
    /// Transform whose x position is used for every fighter-to-fighter distance check, on both this
    /// fighter and the enemy.
    /// </summary>
    public GameObject positionCheck;

    private AudioSource audioPl;

    /// <summary>
    /// Set to 100 in Start; weapon hits take 8 and fist or leg hits take 3, so 13 weapon hits (100
    /// - 13*8 = -4) or 34 fist or leg hits end the fight.
    /// </summary>
    public float health;

    /// <summary>
    /// Shows the held weapon while true; Update mirrors it onto olegwep each frame for objects
    /// named "Oleg" or "Oleg(Clone)".
    /// </summary>
    public bool olegweapon;

    /// <summary>
    /// Sound setting read once in Start; sounds play only when it equals "ON".
    /// </summary>
    private string volumeoffon;

    /// <summary>
    /// Special-throw cooldown length in seconds, set to 10 in Start; startspecialattack counts up
    /// toward it while specialready is false.
    /// </summary>
    private float specialattack;
    public float startspecialattack;
    public bool specialready;
    
    /// <summary>
    /// While true, incoming hits cost no health and show blockEffect instead; for the player it
    /// also pins velocity to zero each frame.
    /// </summary>
    public bool block;

    public GameObject blockEffect;

    public GameObject bameffect;
    public GameObject bottleparts;
    public GameObject smokeeffect;
    public GameObject explosioneffect;

    /// <summary>
    /// Counts AI throw-band decisions; below 10 the AI holds still in the throw band, and from 10
    /// on a roll of 6 may step it left.
    /// </summary>
    private int aitrigger;
    /// <summary>
    /// True for 0.7 seconds after a weapon hit lands; it freezes player joystick movement and stops
    /// the AI from setting its own velocity, so the knockback impulse plays out.
    /// </summary>
    private bool wepattack;
    /// <summary>
    /// Both AI clocks start at their thresholds, so the first throw-band and melee decisions happen
    /// on the first frame in range.
    /// </summary>
    private float AiStarttime = 2.5f;
    private float AiAttackTime = 2.5f;

    private float AiStartFistOrLeg = 0.55f;
    private float AiAttackFistOrLegTime = 0.55f;

    /// <summary>
    /// Elapsed time of the current fist collider window; reset to 0 when the 0.1-second window
    /// closes.
    /// </summary>
    private float fiststarttime;
    private float fisttotaltime = 0.1f;

    private float legstarttime;
    private float legtotaltime = 0.1f;

    /// <summary>
    /// Public cooldown clock that Update advances for the player until it reaches
    /// AttackFistOrLegTime.
    /// </summary>
    public float StartFistOrLeg = 0.26f;
    public float AttackFistOrLegTime = 0.26f;

    /// <summary>
    /// "Arcade" picks AI difficulty from fightNumber; any other value uses fixed difficulties.
    /// </summary>
    private string normalOrArcade;
    /// <summary>
    /// Reread from the PlayerPrefs key "FightNumber" on every AI decision frame.
    /// </summary>
    public string fightNumber;

    public GameObject volodymyrwep;
    /// <summary>
    /// Same pulse scheme as the fist and leg colliders, used only when this object is named
    /// "Volodymyr(Clone)".
    /// </summary>
    private bool volodymyrenabled;
    public BoxCollider2D volodymyrwepcollider;
    private float volodymyrstarttime;
    private float volodymyrtotaltime = 0.1f;

    // Start is called before the first frame update
    void Start()
    {
        // With startspecialattack equal to specialattack, specialtimer returns 1, so the special
        // is full at the start of the fight.
        specialattack = 10f;
        startspecialattack = 10f;
        specialready = true;
        block = false;
        aitrigger = 0;

        wepattack = false;

        fistcolliderenabled = false;

        fightNumber = string.Empty;

        // The weapon collider is fetched only for this clone name; Update's Volodymyr window runs
        // under the same name check, so other fighters never touch volodymyrwepcollider.
        if(this.gameObject.name == "Volodymyr(Clone)"){
            volodymyrwepcollider = volodymyrwep.GetComponent<BoxCollider2D>();
        }

        // Held-weapon visuals start hidden; the enable and disable methods below show and hide
        // them around the matching attack.
        if(this.gameObject.name == "Oleg(Clone)"){
            olegwep.SetActive(false);
        }else if(this.gameObject.name == "Vitaly(Clone)"){
            vitalywep.SetActive(false);
        }else if(this.gameObject.name == "Arsen(Clone)"){
            arsenwep.SetActive(false);
        }
        
        // A missing key defaults to "ON", so sound stays on until the setting is saved otherwise.
        if (PlayerPrefs.HasKey("SoundOFFON"))
        {
            volumeoffon = PlayerPrefs.GetString("SoundOFFON");
        }
        else
        {
            volumeoffon = "ON";
        }

        health = 100;

        rb = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
        // An exact (1,1,1) scale is read as facing left; a mirrored scale such as (-1,1,1) is read
        // as facing right.
        if (transform.localScale == new Vector3(1, 1, 1))
        {
            faceright = false;
        }
        else
        {
            faceright = true;
        }

        movementX = 0;
        Jump = false;
        attackwep = false;
        attackfist = false;
        legattack = false;

        olegweapon = false;

        fistcollider = fist.GetComponent<BoxCollider2D>();
        legcollider = leg.GetComponent<BoxCollider2D>();

        audioPl = GetComponent<AudioSource>();

        // Both attack colliders start off; they switch on only for 0.1-second windows driven from
        // Update.
        fistcollider.enabled = false;
        legcollider.enabled = false;

        normalOrArcade = PlayerPrefs.GetString("ArcadeOrNormal");
    }

    // Update is called once per frame
    void Update()
    {
        // Player input is read only while the fight is running: not ended, not paused, and after
        // CharacterSounds.gamestarts turns true.
        if (AiOrPlayer == "Player" && !GameManager.gameEnd && !GameManager.pause && CharacterSounds.gamestarts)
        {
            // During a weapon-hit stagger the last movementX is kept and the joystick is ignored.
            if(!wepattack){
                movementX = JoyStick.instance.Horizontal();
            }
            // Jump is sampled only on the ground, so holding up in the air does not queue another
            // jump.
            if (OnGround)
            {
                Jump = JoyStick.instance.Vertical();
            }

            // Blocking holds the player in place; velocity is cleared here every frame rather than
            // in FixedUpdate.
            if(block){
                rb.velocity = Vector3.zero;
            }

            updateanims();

            // Counts up and stops once it reaches AttackFistOrLegTime; with both defaults at 0.26
            // it does not move until it is set lower.
            if(StartFistOrLeg < AttackFistOrLegTime){
                StartFistOrLeg += Time.deltaTime;
            }

            // The enemy's CharacterMovement is looked up once and cached; MovementFunction and the
            // AI read its positionCheck.
            if(enemyCM == null){
                enemyCM = enemy.GetComponent<CharacterMovement>();
            }
        }else if(AiOrPlayer == "Ai" && !GameManager.gameEnd && !GameManager.pause && CharacterSounds.gamestarts){
            // An airborne AI shows no walk animation; on the ground the walk value is the absolute
            // x velocity.
            if(!OnGround){
                anim.SetFloat("Walk",0f);
            }
            else{
                anim.SetFloat("Walk",Mathf.Abs(rb.velocity.x));
            }
            

            // AI movement runs here in Update, not in FixedUpdate, and writes rb.velocity
            // directly.
            AiMovement();

            anim.SetBool("Block",block);
            if(enemyCM == null){
                enemyCM = enemy.GetComponent<CharacterMovement>();
            }
        }
        
        // Runs regardless of pause or game end, so the held weapon's visibility always follows
        // olegweapon.
        if(this.gameObject.name == "Oleg" || this.gameObject.name == "Oleg(Clone)"){
            if (olegweapon)
            {
                olegwep.SetActive(true);
            }
            else
            {
                olegwep.SetActive(false);
            }
        }

        // On pause or game end this fighter is stopped and its walk animation is zeroed every
        // frame.
        if (GameManager.gameEnd || GameManager.pause)
        {
            rb.velocity = Vector3.zero;
            movementX = 0;
            anim.SetFloat("Walk", Mathf.Abs(movementX));
        }


        // Recharge is frozen while paused but keeps running after the game ends. Example: after a
        // throw sets startspecialattack to 0, the special is ready once about 10 seconds of frame
        // time has accumulated; the last frame may leave it slightly above 10.
        if(specialready == false && !GameManager.pause){
            startspecialattack += Time.deltaTime;
            if(startspecialattack >= specialattack){
                specialready = true;
            }
        }

        // The collider is re-enabled every frame of the window and switched off once 0.1 seconds
        // have passed; at 60 frames per second that is about 6 frames of hit detection.
        if(fistcolliderenabled == true){
            fiststarttime += Time.deltaTime;
            fistcollider.enabled = true;
            if(fiststarttime >= fisttotaltime){
                fistcollider.enabled = false;
                fistcolliderenabled = false;
                fiststarttime = 0f;
            }
        }

        if(legcolliderenabled == true){
            legstarttime += Time.deltaTime;
            legcollider.enabled = true;
            if(legstarttime >= legtotaltime){
                legcollider.enabled = false;
                legcolliderenabled = false;
                legstarttime = 0f;
            }
        }

        // Same window as the fist collider, applied to the weapon collider fetched in Start for
        // this clone name only.
        if(this.gameObject.name == "Volodymyr(Clone)"){
            if(volodymyrenabled == true){
                volodymyrstarttime += Time.deltaTime;
                volodymyrwepcollider.enabled = true;
                if(volodymyrstarttime >= volodymyrtotaltime){
                    volodymyrwepcollider.enabled = false;
                    volodymyrenabled = false;
                    volodymyrstarttime = 0f;
                }
            }
        }

    }

    /// <summary>
    /// Physics-rate step: the player gets movement, jump and attack triggers, while the AI gets
    /// only attack triggers because its movement is set in Update.
    /// </summary>
    void FixedUpdate()
    {
        if (AiOrPlayer == "Player")
        {
            MovementFunction();
            JumpFunction();
            attackfistfunction();
            attacklegfunction();
        }
        else if(AiOrPlayer == "Ai"){
            attackfistfunction();
            attacklegfunction();
        }
    }

    /// <summary>
    /// Mirrors player state into the animator; Jump drives both the "Jumping" and "Jump"
    /// parameters.
    /// </summary>
    void updateanims()
    {
        if(!OnGround){
            anim.SetFloat("Walk",0f);
        }
        else{
            anim.SetFloat("Walk",Mathf.Abs(movementX));
        }
        
        anim.SetBool("Jumping",Jump);
        anim.SetBool("Jump",Jump);
        anim.SetBool("Block",block);
    }

    /// <summary>
    /// Landing on a "ground" collider ends the jump and re-enables grounded actions; the joystick
    /// reset is skipped while the player is staggered by a weapon hit.
    /// </summary>
    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "ground")
        {
            Jump = false;
            OnGround = true;

            if(AiOrPlayer == "Player" && !wepattack){
                JoyStick.instance.OnGroundReset();
            }
        }
    }

    /// <summary>
    /// Handles incoming hits by tag. "Weapon" contacts count only for a Player or Ai fighter and
    /// skip this fighter's own weapon; "Fist" and "Leg" contacts count for any fighter.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col){

        if(col.gameObject.tag == "Weapon"){
            if(AiOrPlayer == "Ai"){
                if(col.gameObject.name != wepname){
                    if(block == false){

                        anim.SetTrigger("Hit");
                        //effect u kogo
                        if(col.gameObject.name != "OlegWep" && col.gameObject.name != "VitalyWep" && col.gameObject.name != "VolodymyrWep"){
                            Destroy(col.gameObject);
                        }
                        

                        // The effect prefab is chosen by the weapon object's name; names matching
                        // none of these fall back to hiteffect[0].
                        if(col.gameObject.name == "VitalyWep"){
                            GameObject obj = Instantiate(bameffect,col.transform.position,Quaternion.identity);
                            Destroy(obj,1f);
                        }else if(col.gameObject.name == "BottleWep(Clone)"){
                            GameObject obj = Instantiate(bottleparts,col.transform.position,Quaternion.identity);
                            Destroy(obj,1f);
                        }else if(col.gameObject.name == "AndriiWep(Clone)"){
                            GameObject obj = Instantiate(smokeeffect,col.transform.position,Quaternion.identity);
                            Destroy(obj,1f);
                        }else if(col.gameObject.name == "VolodymyrWep"){
                            GameObject obj = Instantiate(bameffect,col.transform.position,Quaternion.identity);
                            Destroy(obj,1f);
                        }else if(col.gameObject.name == "BilyjWep(Clone)"){
                            GameObject obj = Instantiate(explosioneffect,col.transform.position,Quaternion.identity);
                            Destroy(obj,1f);
                        }else{
                            GameObject obj = Instantiate(hiteffect[0],col.transform.position,Quaternion.identity);
                            Destroy(obj,1f);
                        }
                        
                        if (volumeoffon == "ON")
                        {
                            PlayAudio(Sounds.instance.broke);
                        }
                        // Example: at 12 health a weapon hit leaves 4 and staggers; at 8 health it
                        // leaves 0, which is not above 0, so the fight ends.
                        health -= 8;
                        if(health > 0){
                            // Stagger: velocity is cleared before the impulse so the push is
                            // always the same size, and resetWepAttack ends the stagger after 0.7
                            // seconds. The AI is pushed toward +x.
                            wepattack = true;
                            rb.velocity = Vector3.zero;
                            rb.AddForce(new Vector2(5f,0f),ForceMode2D.Impulse);
                            Invoke("resetWepAttack",0.7f);
                        }else{
                            rb.velocity = Vector3.zero;
                            // gameEnd is a shared static flag, so setting it stops input and AI
                            // for both fighters.
                            GameManager.gameEnd = true;
                            anim.SetTrigger("Die");
                        }
                        
                    }else{
                        //block
                        if (volumeoffon == "ON")
                        {
                            PlayAudio(Sounds.instance.block);
                        }
                        if(col.gameObject.name != "OlegWep" && col.gameObject.name != "VitalyWep" && col.gameObject.name != "VolodymyrWep"){
                            Destroy(col.gameObject);
                        }
                        GameObject obj = Instantiate(blockEffect,col.transform.position,Quaternion.identity);
                        Destroy(obj,1.5f);
                    }
                }
                //attacked
            }else if(AiOrPlayer == "Player"){
                // The player branch repeats the AI branch, adding vibration and a knockback toward
                // -x.
                if(col.gameObject.name != wepname){
                    if(block == false){

                        anim.SetTrigger("Hit");
                        //effect u kogo
                        if(col.gameObject.name != "OlegWep" && col.gameObject.name != "VitalyWep" && col.gameObject.name != "VolodymyrWep"){
                            Destroy(col.gameObject);
                        }

                        if(col.gameObject.name == "VitalyWep"){
                            GameObject obj = Instantiate(bameffect,col.transform.position,Quaternion.identity);
                            Destroy(obj,1f);
                        }else if(col.gameObject.name == "BottleWep(Clone)"){
                            GameObject obj = Instantiate(bottleparts,col.transform.position,Quaternion.identity);
                            Destroy(obj,1f);
                        }else if(col.gameObject.name == "AndriiWep(Clone)"){
                            GameObject obj = Instantiate(smokeeffect,col.transform.position,Quaternion.identity);
                            Destroy(obj,1f);
                        }else if(col.gameObject.name == "VolodymyrWep"){
                            GameObject obj = Instantiate(bameffect,col.transform.position,Quaternion.identity);
                            Destroy(obj,1f);
                        }else if(col.gameObject.name == "BilyjWep(Clone)"){
                            GameObject obj = Instantiate(explosioneffect,col.transform.position,Quaternion.identity);
                            Destroy(obj,1f);
                        }else{
                            GameObject obj = Instantiate(hiteffect[0],col.transform.position,Quaternion.identity);
                            Destroy(obj,1f);
                        }
                        
                        if (volumeoffon == "ON")
                        {
                            PlayAudio(Sounds.instance.broke);
                        }
                        // Vibration defaults to on when no "VibrateOFFON" key has been saved.
                        if (PlayerPrefs.HasKey("VibrateOFFON"))
                        {
                            if (PlayerPrefs.GetString("VibrateOFFON") == "ON")
                            {
                                Handheld.Vibrate();
                            }
                        }
                        else
                        {
                            Handheld.Vibrate();
                        }
                        health -= 8;
                        if(health > 0){
                            wepattack = true;
                            rb.velocity = Vector3.zero;
                            // Pushes toward -x, with the same 0.7-second stagger as the AI.
                            rb.AddForce(new Vector2(-5f,0f),ForceMode2D.Impulse);
                            Invoke("resetWepAttack",0.7f);
                        }else{
                            rb.velocity = Vector3.zero;
                            GameManager.gameEnd = true;
                            anim.SetTrigger("Die");
                        }
                        
                    }else{
                        //block
                        if (volumeoffon == "ON")
                        {
                            PlayAudio(Sounds.instance.block);
                        }
                        // A block still removes projectiles, so a blocked throw cannot hit again.
                        if(col.gameObject.name != "OlegWep" && col.gameObject.name != "VitalyWep" && col.gameObject.name != "VolodymyrWep"){
                            Destroy(col.gameObject);
                        }
                        GameObject obj = Instantiate(blockEffect,col.transform.position,Quaternion.identity);
                        Destroy(obj,1.5f);
                    }
                }
            }
        }else if(col.gameObject.tag == "Fist"){
            // Fist and leg hits cost 3 health and cause no knockback or stagger.
            if(block == false){

                anim.SetTrigger("Hit");

                GameObject obj = Instantiate(hiteffect[1],col.transform.position,Quaternion.identity);
                Destroy(obj,0.5f);
                if (volumeoffon == "ON")
                {
                    // Random.Range with int arguments excludes the upper bound, so one of
                    // punch[0], punch[1] or punch[2] plays.
                    PlayAudio(Sounds.instance.punch[Random.Range(0,3)]);
                }
                // Only the player's device vibrates when punched.
                if (AiOrPlayer=="Player")
                {
                    if (PlayerPrefs.HasKey("VibrateOFFON"))
                    {
                        if (PlayerPrefs.GetString("VibrateOFFON") == "ON")
                        {
                            Handheld.Vibrate();
                        }
                    }
                    else
                    {
                        Handheld.Vibrate();
                    }
                }
                health -= 3;
                if(health > 0){
                    
                }else{
                    rb.velocity = Vector3.zero;
                    GameManager.gameEnd = true;
                    anim.SetTrigger("Die");
                }
                        
            }else{
                //block
                if (volumeoffon == "ON")
                {
                    PlayAudio(Sounds.instance.block);
                }
                GameObject obj = Instantiate(blockEffect,col.transform.position,Quaternion.identity);
                Destroy(obj,1.5f);
            }
        }else if(col.gameObject.tag == "Leg"){
            if(block == false){

                // Leg hits play the "LowKick" reaction and hiteffect[2], instead of "Hit" and
                // hiteffect[1].
                anim.SetTrigger("LowKick");

                GameObject obj = Instantiate(hiteffect[2],col.transform.position,Quaternion.identity);
                Destroy(obj,0.5f);
                if (volumeoffon == "ON")
                {
                    PlayAudio(Sounds.instance.punch[Random.Range(0, 3)]);
                }
                if (AiOrPlayer == "Player")
                {
                    if (PlayerPrefs.HasKey("VibrateOFFON"))
                    {
                        if (PlayerPrefs.GetString("VibrateOFFON") == "ON")
                        {
                            Handheld.Vibrate();
                        }
                    }
                    else
                    {
                        Handheld.Vibrate();
                    }
                }
                health -= 3;
                if(health > 0){
                    
                }else{
                    rb.velocity = Vector3.zero;
                    GameManager.gameEnd = true;
                    anim.SetTrigger("Die");
                }
                        
            }else{
                //block
                if (volumeoffon == "ON")
                {
                    PlayAudio(Sounds.instance.block);
                }
                GameObject obj = Instantiate(blockEffect,col.transform.position,Quaternion.identity);
                Destroy(obj,1.5f);
            }
        }
    }

    

    /// <summary>
    /// Player walking is allowed only on the ground and when not blocking, staggered or mid-attack;
    /// otherwise the current velocity is left as it is.
    /// </summary>
    void MovementFunction()
    {
        if (OnGround && !block && !wepattack && !attackfist && !legattack && AiOrPlayer == "Player" && enemy != null)
        {

            // Walking right stops short of the enemy. Example: enemy check at x 5.0 and own at 1.5
            // give a gap of 3.5, which is under 3.7, so x velocity becomes 0 while y is kept.
            if (movementX > 0f)
            {
                if (enemyCM.positionCheck.transform.position.x - positionCheck.transform.position.x < 3.7f)
                {
                    rb.velocity = new Vector3(0f, rb.velocity.y, 0f);
                }
                else
                {
                    rb.velocity = new Vector3(movementX * speed, rb.velocity.y, 0f);
                }
            }
            else if (movementX < 0)
            {
                // Walking left has no distance limit.
                rb.velocity = new Vector3(movementX * speed, rb.velocity.y, 0f);
            }
            else if (movementX == 0)
            {
                //zeroing speed
                rb.velocity = Vector3.zero;
            }
        }
    }
    //AI CONTROL
    void AiMovement(){
        // The AI acts only on the ground with a cached enemy. Its gap is its own positionCheck x
        // minus the enemy's: 9 or more walks it left at speed, 4.1 up to 9 runs the throw logic,
        // and anything under 4.1, including a negative gap, runs melee. Example: a gap of 6 goes
        // to AiThrow.
        if(AiOrPlayer == "Ai" && enemyCM != null && OnGround == true && !GameManager.gameEnd)
        {

            if(positionCheck.transform.position.x - enemyCM.positionCheck.transform.position.x >= 9f){
                    // Dropping the block lets the AI walk; the stagger check keeps a knockback
                    // impulse from being overwritten.
                    if(block == true){
                        block = false; //untoggle block
                    }
                    if(block == false && !wepattack){
                        //positioning closer to the player
                        rb.velocity = new Vector3(-speed,0f,0f);
                    }
            }else if(positionCheck.transform.position.x - enemyCM.positionCheck.transform.position.x < 9f && positionCheck.transform.position.x - enemyCM.positionCheck.transform.position.x >= 4.1f){
                /*trowing weapon*/
                AiThrow();
            }else if(positionCheck.transform.position.x - enemyCM.positionCheck.transform.position.x < 4.1f){
                /*fist attack or leg attack*/
                if(!wepattack){
                    // The AI stops to fight unless a weapon stagger is moving it.
                    rb.velocity = Vector3.zero;
                }

                AiFistOrLegAttack();
            }
        }
    }

    void AiThrow(){
        // Rereads the fight number on every frame spent in the throw band.
        fightNumber = PlayerPrefs.GetString("FightNumber");

        // Decision clock; every roll in aiThrowDifficulty resets it to 0, which gives one
        // throw-band decision every 2.5 seconds.
        AiStarttime += Time.deltaTime;
        // For the first 10 decisions the AI holds its position in this band every frame.
        if(aitrigger < 10){
            rb.velocity = Vector3.zero;
        }
        
        if(AiStarttime >= AiAttackTime){
            // Counted once per decision, before the difficulty roll.
            aitrigger++;

            block = false;
            if(!wepattack){
                rb.velocity = Vector3.zero;
            }

            // In arcade mode fights one to three use difficulty 0, four to six difficulty 1, and
            // seven to nine difficulty 2. An unmatched fightNumber runs no roll and leaves
            // AiStarttime past the threshold, so the check and the aitrigger count repeat next
            // frame. Outside arcade mode the throw logic always uses difficulty 2.
            if(normalOrArcade == "Arcade"){
                if(fightNumber == "FightOne" || fightNumber == "FightTwo" || fightNumber == "FightThree"){ //lehki
                    aiThrowDifficulty(0);
                }else if(fightNumber == "FightFour" || fightNumber == "FightFive" || fightNumber == "FightSix"){ //normal
                    aiThrowDifficulty(1);
                }else if(fightNumber == "FightSeven" || fightNumber == "FightEight" || fightNumber == "FightNine"){ //secko
                    aiThrowDifficulty(2);
                }
            }else{
                aiThrowDifficulty(2);
            }
            
        }
    }

    void AiFistOrLegAttack(){

        fightNumber = PlayerPrefs.GetString("FightNumber");

        // Melee decision clock with a 0.55-second period, reset inside aiLegOrFistDifficulty.
        AiStartFistOrLeg += Time.deltaTime;
        if(AiStartFistOrLeg >= AiAttackFistOrLegTime){
            // Any standing block is dropped before the new melee roll.
            block = false;

            // Same fight-number tiers as AiThrow; outside arcade mode, melee uses difficulty 1.
            if(normalOrArcade == "Arcade"){
                if(fightNumber == "FightOne" || fightNumber == "FightTwo" || fightNumber == "FightThree"){ //lehki
                    aiLegOrFistDifficulty(0);
                }else if(fightNumber == "FightFour" || fightNumber == "FightFive" || fightNumber == "FightSix"){ //normal
                    aiLegOrFistDifficulty(1);
                }else if(fightNumber == "FightSeven" || fightNumber == "FightEight" || fightNumber == "FightNine"){ //secko
                    aiLegOrFistDifficulty(2);
                }
            }else{
                    aiLegOrFistDifficulty(1);
            }

        }
    }

    void JumpFunction()
    {

        // One jump per ground contact: OnGround is cleared here and set again only by
        // OnCollisionEnter2D with the ground.
        if (OnGround && Jump && AiOrPlayer == "Player" && !block)
        {
            // Replaces the vertical velocity with JumpForce and keeps the horizontal velocity.
            rb.velocity = new Vector3(rb.velocity.x, 1f * JumpForce, 0f);
            OnGround = false;
        }
    }

    /// <summary>
    /// Spawns the thrown weapon at the hand when attackwep is set, then plays the special sound
    /// whether or not a weapon was spawned.
    /// </summary>
    void AttackWepFunction(){

        // Direction is recomputed here because the scale may have flipped since Start.
        if (transform.localScale == new Vector3(1, 1, 1))
        {
            faceright = false;
        }
        else
        {
            faceright = true;
        }

        if (attackwep)   //WEAPON
        {
            if (faceright)
            {
                GameObject thrownweapon = Instantiate(weapon, hand.transform.position, Quaternion.identity);
                Rigidbody2D thrownweaponrb = thrownweapon.GetComponent<Rigidbody2D>();
                // Thrown weapons travel at 7 units per second horizontally with spin, and are
                // destroyed after 10 seconds unless a hit removes them first.
                thrownweaponrb.velocity = new Vector3(7f, 0f, 0f);
                thrownweaponrb.AddTorque(180f);
                Destroy(thrownweapon, 10f);
            }
            else
            {
                GameObject thrownweapon = Instantiate(weapon, hand.transform.position, Quaternion.identity);
                Rigidbody2D thrownweaponrb = thrownweapon.GetComponent<Rigidbody2D>();
                thrownweaponrb.velocity = new Vector3(-7f, 0f, 0f);
                thrownweaponrb.AddTorque(180f);
                Destroy(thrownweapon, 10f);
            }
            attackwep = false;
        }

        if(AiOrPlayer == "Player"){
            if (volumeoffon == "ON")
            {
                PlayAudio(Sounds.instance.specialme);
            }
        }else if(AiOrPlayer == "Ai"){
            if (volumeoffon == "ON")
            {
                PlayAudio(Sounds.instance.specialai);
            }
        }

    }

    /// <summary>
    /// Consumes the fist request, so one request fires exactly one "FistAttack" trigger.
    /// </summary>
    void attackfistfunction(){

        if (attackfist)
        {
            anim.SetTrigger("FistAttack");
            attackfist = false;
        }
    }

    /// <summary>
    /// Arms the fist pulse; Update switches the collider on for the next 0.1 seconds.
    /// </summary>
    void enablefistcollider(){
        fistcolliderenabled = true;
    }

    /// <summary>
    /// Clears the pending flag; Update switches the fist collider only while the flag is set.
    /// </summary>
    void disablefistcollider(){
        fistcolliderenabled = false;
    }

    /// <summary>
    /// Consumes the leg request into a single "LegKick" trigger.
    /// </summary>
    void attacklegfunction(){

        if (legattack)
        {
            anim.SetTrigger("LegKick");
            legattack = false;
        }
    }

    /// <summary>
    /// Arms the Volodymyr weapon pulse; Update acts on it only for an object named
    /// "Volodymyr(Clone)".
    /// </summary>
    public void enablevolodymyrwepcol(){
        volodymyrenabled = true;
    }

    /// <summary>
    /// Arms the 0.1-second leg collider window handled in Update.
    /// </summary>
    void enablelegcollider(){
        legcolliderenabled = true;
    }

    void disablelegcollider(){
        legcolliderenabled = false;
    }



    /// <summary>
    /// Sets the flag that Update uses to show olegwep.
    /// </summary>
    void enablefork(){
        olegweapon = true;
    }

    /// <summary>
    /// The flag is cleared only when olegwep is assigned.
    /// </summary>
    void disablefork(){
        if(olegwep != null){
            olegweapon = false;
        }
    }

    /// <summary>
    /// Shows the glove and, when sound is on, plays the special sound for this fighter's side.
    /// </summary>
    void enableglove(){
        vitalywep.SetActive(true);
        
        if(AiOrPlayer == "Player"){
            if (volumeoffon == "ON")
            {
                PlayAudio(Sounds.instance.specialme);
            }
        }else if(AiOrPlayer == "Ai"){
            if (volumeoffon == "ON")
            {
                PlayAudio(Sounds.instance.specialai);
            }
        }
    }

    void disableglove(){
        vitalywep.SetActive(false);
    }

    /// <summary>
    /// Shows the gun object; disablegun hides it again.
    /// </summary>
    void enablegun(){
        arsenwep.SetActive(true);
    }

    void disablegun(){
        arsenwep.SetActive(false);
    }

    /// <summary>
    /// Spawns the muzzle flash at shootspot. If attackwep is set, it then fires the weapon prefab
    /// from the same point at 6 units per second in the facing direction, and it plays the special
    /// sound either way.
    /// </summary>
    void gunshot(){

        Instantiate(gunfire, shootspot.transform.position, Quaternion.identity);
        

        if (transform.localScale == new Vector3(1, 1, 1))
        {
            faceright = false;
        }
        else
        {
            faceright = true;
        }

        if (attackwep)   //WEAPON
        {
            if (faceright)
            {
                GameObject thrownweapon = Instantiate(weapon, shootspot.transform.position, Quaternion.identity);
                Rigidbody2D thrownweaponrb = thrownweapon.GetComponent<Rigidbody2D>();
                thrownweaponrb.velocity = new Vector3(6f, 0f, 0f);
                thrownweaponrb.AddTorque(180f);
                Destroy(thrownweapon, 10f);
            }
            else
            {
                GameObject thrownweapon = Instantiate(weapon, shootspot.transform.position, Quaternion.identity);
                Rigidbody2D thrownweaponrb = thrownweapon.GetComponent<Rigidbody2D>();
                thrownweaponrb.velocity = new Vector3(-6f, 0f, 0f);
                thrownweaponrb.AddTorque(180f);
                Destroy(thrownweapon, 10f);
            }
            attackwep = false;
        }


        if(AiOrPlayer == "Player"){
            if (volumeoffon == "ON")
            {
                PlayAudio(Sounds.instance.specialme);
            }
        }else if(AiOrPlayer == "Ai"){
            if (volumeoffon == "ON")
            {
                PlayAudio(Sounds.instance.specialai);
            }
        }
    }

    /// <summary>
    /// Every sound in this class goes through GameUtils.playSound with this fighter's AudioSource.
    /// </summary>
    void PlayAudio(AudioClip sound)
    {
        GameUtils.playSound(sound, audioPl);
    }

    /// <summary>
    /// Health as a fraction of 100: 76 health gives 0.76, and the value reaches zero or below once
    /// damage ends the fight.
    /// </summary>
    public float healthpercent(){
        return health/100f;
    }

    /// <summary>
    /// Charge fraction of the special throw: 0 right after a throw, 0.5 after 5 seconds, and 1 when
    /// ready; it can land slightly above 1 on the last recharge frame.
    /// </summary>
    public float specialtimer(){
        return startspecialattack/specialattack;
    }

    /// <summary>
    /// Ends the weapon-hit stagger and stops the knockback slide.
    /// </summary>
    void resetWepAttack(){
        wepattack = false;
        rb.velocity = Vector3.zero;
    }

    /// <summary>
    /// One throw-band decision from a roll a in 1..6, where the upper bound of Random.Range is
    /// excluded. Every roll resets AiStarttime, so the next decision waits the full 2.5 seconds.
    /// </summary>
    void aiThrowDifficulty(int difficulty){

        int a = Random.Range(1,7);

        // Rolls 1 to 3 with the special ready: difficulty 0 and 1 throw only on 1 or 2, and
        // difficulty 2 throws on any of the three. With the special charging, difficulty 1 and 2
        // block, and difficulty 0 blocks half the time.
        if(a <= 3){
            if(specialready == true){

                if(difficulty == 0){
                    if(a == 1 || a == 2){
                        // The "Volodymyr(Clone)" fighter hops with an upward impulse of 8 before
                        // throwing, but only if it is grounded.
                        if(this.name == "Volodymyr(Clone)"){
                            if(OnGround){
                                rb.AddForce(new Vector2(0f,8f),ForceMode2D.Impulse);
                                OnGround = false;
                            }
                        }

                        attackwep = true;
                        anim.SetTrigger("Throw");
                            
                        // Starting a throw empties the special meter, so the next throw waits the
                        // full 10-second recharge.
                        startspecialattack = 0f;
                        specialready = false;

                        AiStarttime = 0;
                    }
                }else if(difficulty == 1){
                    if(a == 1 || a == 2){
                        if(this.name == "Volodymyr(Clone)"){
                            if(OnGround){
                                rb.AddForce(new Vector2(0f,8f),ForceMode2D.Impulse);
                                OnGround = false;
                            }
                        }

                        attackwep = true;
                        anim.SetTrigger("Throw");
                            
                        startspecialattack = 0f;
                        specialready = false;

                        AiStarttime = 0;
                    }
                }else if(difficulty == 2){
                    if(this.name == "Volodymyr(Clone)"){
                            if(OnGround){
                                rb.AddForce(new Vector2(0f,8f),ForceMode2D.Impulse);
                                OnGround = false;
                            }
                        }

                        attackwep = true;
                        anim.SetTrigger("Throw");
                            
                        startspecialattack = 0f;
                        specialready = false;

                        AiStarttime = 0;
                }

            }else{
                if(difficulty == 1 || difficulty == 2){
                    block = true;
                    AiStarttime = 0;
                }else{
                    // A second roll gives difficulty 0 a 3-in-6 chance to block.
                    if(Random.Range(1,7) <= 3){
                        block = true;
                    }
                    AiStarttime = 0;
                }
            }
            AiStarttime = 0;
        }else if(a == 4){
            // A roll of 4 blocks at difficulty 0 and 2 and does nothing at difficulty 1.
            if(difficulty == 2 || difficulty == 0){
                block = true;
                AiStarttime = 0;
            }
            AiStarttime = 0;
        }else if(a == 5){
            // A roll of 5 throws only at difficulty 2, and only with the special ready.
            if(specialready == true){

                if(difficulty == 2){
                        if(this.name == "Volodymyr(Clone)"){
                            if(OnGround){
                                rb.AddForce(new Vector2(0f,8f),ForceMode2D.Impulse);
                                OnGround = false;
                            }
                        }

                        attackwep = true;
                        anim.SetTrigger("Throw");
                            
                        startspecialattack = 0f;
                        specialready = false;

                        AiStarttime = 0;
                }else{
                    AiStarttime = 0;
                }
            }else{
                AiStarttime = 0;
            }
            AiStarttime = 0;
        }else if(a == 6){
            // A roll of 6 blocks below 30 health at difficulty 2. Otherwise, at 30 health or more
            // and after 10 decisions, it steps left at 3 units per second unless staggered.
            if(health < 30f){
                if(difficulty == 2){
                    block = true;
                    AiStarttime = 0;
                }else{
                    AiStarttime = 0;
                }
            }else{
                if(aitrigger >= 10){
                    if(!wepattack){
                        rb.velocity = new Vector3(-3f,0f,0f);
                    }
                }
                AiStarttime = 0;
            }
            AiStarttime = 0;
        }
    }

    /// <summary>
    /// One melee decision from a roll in 1..6: 1 punch, 2 kick, 3 punch (half the time at
    /// difficulty 0), 4 block at difficulty 1 and 2, 5 throw if the special is ready or else punch
    /// at difficulty 2, 6 block below 35 health or kick otherwise. Every roll resets
    /// AiStartFistOrLeg, so the next decision comes 0.55 seconds later.
    /// </summary>
    void aiLegOrFistDifficulty(int difficulty){
        int a = Random.Range(1,7);
        if(a == 1){
            // The flag becomes the "FistAttack" trigger on the next FixedUpdate.
            attackfist = true;
            AiStartFistOrLeg = 0f;
        }else if(a == 2){
            legattack = true;
            AiStartFistOrLeg = 0f;
        }else if(a == 3){
            if(difficulty == 2 || difficulty == 1){
                attackfist = true;
                AiStartFistOrLeg = 0f;
            }else if(difficulty == 0){
                if(Random.Range(1,7) <= 3){
                    attackfist = true;
                    AiStartFistOrLeg = 0f;
                }
                AiStartFistOrLeg = 0f;
            }
        }else if(a == 4){
            if(difficulty == 1 || difficulty == 2){
                block = true;
                AiStartFistOrLeg = 0f;
            }else{
                AiStartFistOrLeg = 0f;
            }
        }else if(a == 5){
            if(specialready == true){
                if(difficulty == 1 || difficulty == 2 || difficulty == 0){
                    if(this.name == "Volodymyr(Clone)"){
                        if(OnGround){
                            rb.AddForce(new Vector2(0f,8f),ForceMode2D.Impulse);
                            OnGround = false;
                        }
                    }
                    // Same throw start as in aiThrowDifficulty, including the hop; attackwep is
                    // then consumed by AttackWepFunction or gunshot.
                    attackwep = true;
                    anim.SetTrigger("Throw");

                    startspecialattack = 0f;
                    specialready = false;

                    AiStartFistOrLeg = 0f;
                }
            }else{
                if(difficulty == 2){
                    attackfist = true;
                }
            }
            AiStartFistOrLeg = 0f;
        }else if(a == 6){
            if(health < 35f){
                if(difficulty == 2 || difficulty == 1 || difficulty == 0){
                    block = true;
                    AiStartFistOrLeg = 0f;
                }else{
                    AiStartFistOrLeg = 0f;
                }
            }else{
                legattack = true;
                AiStartFistOrLeg = 0f;
            }
        }
    }
}
