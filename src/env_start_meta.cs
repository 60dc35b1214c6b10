/*
 * Sets the scene's sky and lighting at Start: one index into skyboxes and ambient_color selects
 * the skybox and ambient light and, when fog_value is use_fog, the fog colour, with a random fog
 * density between 0.00025 and 0.0008. The index is random, except that random_after and public_seq
 * take a per-level entry from public_seq_array when one exists and is not -1.
 */
using UnityEngine;

public class env_start_meta : MonoBehaviour {

    public Material[] skyboxes;
    public Color[] ambient_color;

    public int[] public_seq_array; //for public_seq effect to be implemented 
    private int[] seq_array; //for seq to be implemented 
    public int random_after_no;  //to implement random_after


    public enum start_effects {
        random,
        random_after,
        public_seq,
        seq
    };

    public start_effects start_effects_type;

    public enum fog_checker { 
        use_fog,
        no_fog

    };

    public fog_checker fog_value;

    public Light dir_light;

    private float fog_initial_value = 0.00025f;
    private float fog_final_value = 0.0008f;

	// Use this for initialization
	void Start () {

        // The random index spans skyboxes, so ambient_color needs at least as many entries; a null
        // skybox is skipped but its colour is still applied.
        int index = Random.Range(0, skyboxes.Length);

        

        if (start_effects_type == start_effects.random) {
            //simple random effect is applied 
            if (skyboxes[index] != null)
            {
                RenderSettings.skybox = skyboxes[index];
            }
            RenderSettings.ambientLight = ambient_color[index];

            if (fog_value == fog_checker.use_fog) { 
                RenderSettings.fogColor = ambient_color[index];
                RenderSettings.fogDensity = Random.Range(fog_initial_value, fog_final_value);

                // A level whose array_start_pos sets should_not_fog keeps the lowest density,
                // 0.00025.
                if (GameObject.FindGameObjectWithTag("env") != null) {
                    if (GameObject.FindGameObjectWithTag("env").GetComponent<array_start_pos>().should_not_fog) {
                        RenderSettings.fogDensity = fog_initial_value;
                    }
                }//final 
            }
        }
        else if (start_effects_type == start_effects.random_after ) {
            //random effect will be applied , only after some number 
            if (GameManager.level_no <= random_after_no && GameManager.level_no < public_seq_array.Length && public_seq_array[GameManager.level_no] != -1){
                // Only levels up to random_after_no use the fixed entry; e.g. with random_after_no
                // 5 and an entry of 2 for level 3, level 3 uses index 2 while level 6 stays
                // random.
                index = public_seq_array[GameManager.level_no];
            }
            if (skyboxes[index] != null) {
                RenderSettings.skybox = skyboxes[index];
            }
            RenderSettings.ambientLight = ambient_color[index];
            // Only this branch also tints the directional light.
            if (dir_light != null) { 
                dir_light.color = ambient_color[index];
            }

            if (fog_value == fog_checker.use_fog){
                RenderSettings.fogColor = ambient_color[index];
                RenderSettings.fogDensity = Random.Range(fog_initial_value, fog_final_value);

                if (GameObject.FindGameObjectWithTag("env") != null)
                {
                    if (GameObject.FindGameObjectWithTag("env").GetComponent<array_start_pos>().should_not_fog)
                    {
                        RenderSettings.fogDensity = fog_initial_value;
                    }
                }//final 
            }

        }
        else if (start_effects_type == start_effects.public_seq ) {
            // Here any level with an entry uses it; this branch has no should_not_fog override.
            if (GameManager.level_no < public_seq_array.Length) {
                if (public_seq_array[GameManager.level_no] != -1) { 
                    index = public_seq_array[GameManager.level_no];
                }
            }
            if (skyboxes[index] != null)
            {
                RenderSettings.skybox = skyboxes[index];
            }
            RenderSettings.ambientLight = ambient_color[index];

            if (fog_value == fog_checker.use_fog){
                RenderSettings.fogColor = ambient_color[index];
                RenderSettings.fogDensity = Random.Range(fog_initial_value, fog_final_value);
            }

        }//public_seq

	}//final start


    // if the script is added for the enviroment which needs render settings , then this function will not work 
    public void fog_settings() {
        // Redraws only the density, without the should_not_fog override used in Start.
        if (fog_value == fog_checker.use_fog)
        {
            RenderSettings.fogDensity = Random.Range(fog_initial_value, fog_final_value);
        }
    }


}
