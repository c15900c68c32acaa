/*
 * Holds no data, and its constructor does nothing.
 */
using UnityEngine;

public class Config {
	public Config(){

	}
}
