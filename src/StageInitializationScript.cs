/*
 * Component holding inspector-assigned references to the Transporter and Caterpillar game objects.
 */
using UnityEngine;

public class StageInitializationScript : MonoBehaviour 
{
		public GameObject Transporter;
		public GameObject Caterpillar;

		public void Awake()
		{

		}

		public void Start()
		{

		}
		
		public void Update()
		{

		}
}
