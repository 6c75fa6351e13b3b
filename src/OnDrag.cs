/*
 * Lets a UI card be dragged onto another card to swap places. Starting a drag spawns a world clone
 * showing the card's sprite and hides the original. The clone follows the pointer, and on release
 * it is destroyed. If the pointer is over a card object, the two cards exchange sibling order. The
 * owning container is then asked to re-sort.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class OnDrag : MonoBehaviour, IDragHandler,IEventSystemHandler, IBeginDragHandler, IEndDragHandler
{
    public GameObject game;//拖拽物体的克隆体
    private GameObject _object;
    private CanvasGroup canvas;
    private Image Image;
    private Vector3 pos;



    /// <summary>
    /// 开始进行拖拽
    /// </summary>
    /// <param name="eventData"></param>
    public void OnBeginDrag(PointerEventData eventData)
    {
		_object = Instantiate(game);
        _object.GetComponent<SpriteRenderer>().sprite = Image.sprite;
        _object.transform.position = eventData.position;//实现克隆物体可以在开始拖动物体的时候处在原物体的位置而不是原点
        canvas.blocksRaycasts = false;//拖拽的时候不会接受射线
        Image.enabled = false;//拖拽时，不显示原图
    }


    /// <summary>
    /// 结束拖拽事件
    /// </summary>
    public void OnEndDrag(PointerEventData eventData)
    {
        Destroy(_object);
        try
        {
            // Turning off raycast blocking at drag start lets this raycast hit the card beneath
            // the pointer; with nothing there the name access throws and the catch skips the swap.
            if (eventData.pointerCurrentRaycast.gameObject.name == "1(Clone)")

            {
                int _number = eventData.pointerCurrentRaycast.gameObject.transform.GetSiblingIndex();//获取鼠标当前位置的卡牌位置
                eventData.pointerCurrentRaycast.gameObject.transform.SetSiblingIndex(transform.GetSiblingIndex());//将鼠标当前位置的卡牌的位置设置为拖拽物体的位置
                this.transform.SetSiblingIndex(_number);//将拖拽卡牌的位置设置为鼠标当前位置的卡牌的位置
            } 
        }
        catch { }
        // Runs whether or not a swap happened.
        GetComponent<card>()._gameobjectBornThis.SortCards(false);//进行重新排序
    }

    /// <summary>
    /// 拖拽期间
    /// </summary>
    void IDragHandler.OnDrag(PointerEventData eventData)
    {
        // Maps the screen point onto the plane of the great-grandparent RectTransform, as seen by
        // the main camera.
        RectTransformUtility.ScreenPointToWorldPointInRectangle(
                transform.parent.parent.parent/*设置父对象trans*/  as RectTransform,
                eventData.position,//当前鼠标点击的屏幕坐标
                Camera.main,
                out pos);
        _object.transform.position = pos;
    }

    /// <summary>
    /// 初始化
    /// </summary>
    private void Awake()
    {
        canvas = GetComponent<CanvasGroup>();
        Image = GetComponent<Image>();
    }
}
