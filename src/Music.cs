using UnityEngine;

public class Music : MonoBehaviour
{

    // Синглтон
    private static Music _instance = null;

    public static Music instance
    {
        get
        {
            // Если синглтон не определен определим его
            if (_instance == null)
            {
                _instance = FindObjectOfType<Music>();

                // Этот объект не должен исчесть
                DontDestroyOnLoad(_instance.gameObject);
            }
            return _instance;
        }
    }
    // Метод вызывается при создании скрипта
    void Awake()
    {
        // Проверяем синглтон
        if (_instance == null)
        {
            // Если синглтон не создан, создаем его
            _instance = this;
            DontDestroyOnLoad(this);
        }
        else if (this != _instance)
            // иначе уничтожаем компонент
            Destroy(gameObject);
    }
    public AudioClip main;
    // Метод для воспроизведения звука
    public void Play()
    {
        GetComponent<AudioSource>().Play();
    }
}
