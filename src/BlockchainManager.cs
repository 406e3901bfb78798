/*
 * Posts a fixed transaction record as JSON to a configurable endpoint and logs the reply.
 * EnviarMoney is the public entry point. It starts SendTransactionCoroutine, which serializes a
 * TransactionData object with JsonUtility, sends it as a raw UTF-8 POST body and waits for the
 * request without blocking the frame. It then logs the response text on success, or the error plus
 * any body on failure.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// Marked Serializable so JsonUtility can write its public fields, and the JSON keys are the field
/// names.
/// </summary>
[System.Serializable]
public class TransactionData
{
    public string fromAddress;
    public string toAddress;
    public string amount;
    public string privateKey;
}

public class BlockchainManager : MonoBehaviour
{
    [SerializeField] private string apiUrl = "https://api.example/api/sendTransaction";

    private void Start()
    {
        Debug.Log("BlockchainManager started.");
    }

    public void EnviarMoney()
    {
        Debug.Log("EnviarMoney called.");
        // The request runs as a coroutine on this MonoBehaviour, so deactivating or destroying
        // this GameObject stops it.
        StartCoroutine(SendTransactionCoroutine());
    }

    public IEnumerator SendTransactionCoroutine()
    {
        var data = new TransactionData
        {
            fromAddress = "YOUR_FROM_ADDRESS",
            toAddress = "YOUR_TO_ADDRESS",
            amount = "0.5",  // Ensure this is a numeric string
            privateKey = "YOUR_PRIVATE_KEY"
        };

        string jsonData = JsonUtility.ToJson(data);
        Debug.Log("JSON Data prepared.");

        // The using block disposes the request when the coroutine leaves it, after the outcome has
        // been logged.
        using (UnityWebRequest www = new UnityWebRequest(apiUrl, "POST"))
        {
            byte[] bodyRaw = System.Text.Encoding.UTF8.GetBytes(jsonData);
            www.uploadHandler = new UploadHandlerRaw(bodyRaw);
            www.downloadHandler = new DownloadHandlerBuffer();
            www.SetRequestHeader("Content-Type", "application/json");

            Debug.Log("Sending request to: " + apiUrl);

            yield return www.SendWebRequest();

            if (www.result == UnityWebRequest.Result.Success)
            {
                Debug.Log("Response: " + www.downloadHandler.text);
            }
            else
            {
                Debug.LogError("Error: " + www.error);
                // The download handler is still read on failure so any body the server sent back
                // is logged along with the error.
                Debug.LogError("Response: " + www.downloadHandler.text);
            }
        }
    }
}
