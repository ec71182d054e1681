/*
 * Respawns dead wizards at their starting positions after respawn_time seconds, and shows parent
 * only while a Player-tagged collider is inside this trigger. Awake records each wizard's position
 * and subscribes to its OnDeath. A death queues a RespawnNode whose timer Update advances, and
 * once the time exceeds max_time the node's Time setter calls Respawn.
 */
using UnityEngine;
using System.Collections.Generic;

public class WizardsSpawn : MonoBehaviour {

    public Wizard[] wizards;
    public float respawn_time;
    public GameObject parent;

    private Vector3[] positions;
    private List<RespawnNode> resp_list;

    private void Awake() {
        resp_list = new List<RespawnNode> ();
        positions = new Vector3[wizards.Length];
        for (int i = 0; i < wizards.Length; i++) {
            positions[i] = wizards[i].transform.position;
            wizards[i].OnDeath += WizardDie;
        }
    }

    void WizardDie(Wizard wizard) {

        RespawnNode node = new RespawnNode();
        node.obj = wizard;
        node.max_time = this.respawn_time;
        node.Time = 0f;
        node.OnComplete += Respawn;

        resp_list.Add (node);

    }

    void Respawn(RespawnNode obj) {

        resp_list.Remove (obj);
        obj.obj.Init();
        // Finds the wizard's slot in wizards to get its recorded start position; Init has already
        // reactivated and healed it.
        obj.obj.transform.position = positions [System.Array.IndexOf (wizards, obj.obj)];

    }

    void Update() {

        if (resp_list.Count == 0) {
            return;
        }

        for (int i = 0; i < resp_list.Count; i++) {
            resp_list[i].Time += Time.deltaTime;
        }

    }

    void OnTriggerEnter(Collider trigger) {

        if (trigger.tag != "Player") return;
        this.parent.SetActive (true);

    }

    void OnTriggerExit(Collider trigger) {
        if (trigger.tag != "Player") return;
        this.parent.SetActive (false);

    }

    private class RespawnNode {

        public Wizard obj;
        public float max_time;
        private float time;

        public event System.Action<RespawnNode> OnComplete;

        /// <summary>
        /// Setting Time past max_time raises OnComplete, and Respawn then drops the node, so it
        /// fires once per death.
        /// </summary>
        public float Time {
            set {
                time = value;
                if (time > max_time) OnComplete(this);
            }
            get {
                return time;
            }
        }

    }

}
