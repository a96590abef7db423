/*
 * Applies one material from matList, chosen by index, to every sticker renderer.
 */
using UnityEngine;

public class Stickers : MonoBehaviour {


    public MeshRenderer[] stickersList;
   public Material[] matList;

    public void StickersTexturesChange(int index)
    {
        for(int i=0;i<stickersList.Length;i++)
        {
            stickersList[i].material= matList[index];

        }
    }
}
