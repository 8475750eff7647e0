/*
 * Shows the quiz panels one at a time and scores button answers against a fixed answer per
 * question index. Start shows the first panel and makes the canvas group visible and interactable
 * after 3 seconds. Each answer click scores, hides the panel and calls SetQuiz 2 seconds later to
 * show the next. After the last panel, three or more correct answers complete the task as a win
 * and fewer as a loss, then the parent object is hidden.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MathQuiz : MonoBehaviour {

    public GameObject[] quizes;

    public Text answerGivenText,questionNumbText;
    public Animator rightText, wrongText;
    GameObject currentQuiz;
    bool[] answerGiven;
    int quizNumb=-1;
    bool answerWait=false;
    int correct = 0;
    // Use this for initialization
    void Start()
    {
        // SetQuiz moves quizNumb from -1 to 0 and shows quizes[0].
        SetQuiz();
        answerGiven = new bool[quizes.Length];
        for (int i = 0; i < answerGiven.Length; i++)
        {
            answerGiven[i] = false;
        }
        Invoke("Delay", 3f);
    }
    void Delay()
    {
        GetComponent<CanvasGroup>().alpha = 1;
        GetComponent<CanvasGroup>().interactable = true;
    }
    void SetQuiz()
    {
        quizNumb++;
        answerWait = false;
        answerGivenText.text = "Correct Answers: " + correct + "/" + quizes.Length;
        if (quizNumb < quizes.Length)
        {
            if (quizNumb > 0) { }
            quizes[quizNumb].SetActive(true);
            questionNumbText.text = "Question Number: " + (quizNumb+1) + "/" + quizes.Length;
        }
        else
        {
            // For example, with 6 panels this runs on the seventh SetQuiz call, when quizNumb is
            // 6.
            quizes[quizes.Length - 1].SetActive(false);
            // The pass mark is a fixed 3 correct, not a share of quizes.Length.
            if (correct >= 3) 
            { 

                StartCoroutine(WinLose(true));
            }
            else {
                StartCoroutine(WinLose(false));
            }            
        }
    }
    IEnumerator WinLose(bool win)
    {
        yield return new WaitForSeconds(2);
        if (win) { FindObjectOfType<QuestSystem>().TaskComplete(fake:true); }
        else { FindObjectOfType<QuestSystem>().TaskComplete(fake:false); }
        transform.parent.gameObject.SetActive(false);
    }
    public void OnAnswerClick(string ans)
    {
        // answerWait blocks further clicks until SetQuiz clears it, so each question is scored
        // once.
        if (answerWait == false)
        {
            answerWait = true;
            // Answers are matched by question index, so any index past 5 always counts as wrong.
            if (quizNumb == 0 && ans == "2")
            {
                correct++;
                rightText.SetTrigger("pop");
            }
            else if (quizNumb == 1 && ans == "10")               
            {
                correct++;
                rightText.SetTrigger("pop");
            }
            else if (quizNumb == 2 && ans == "5")
            {
                correct++;
                rightText.SetTrigger("pop");
            }
            else if (quizNumb == 3 && ans == "8")
            {
                correct++;
                rightText.SetTrigger("pop");
            }
            else if (quizNumb == 4 && ans == "-")
            {
                correct++;
                rightText.SetTrigger("pop");
            }
            else if (quizNumb == 5 && ans == "7")
            {
                correct++;
                rightText.SetTrigger("pop");
            }           
            else
            {
                wrongText.SetTrigger("pop");
            }
            quizes[quizNumb].SetActive(false);
            Invoke("SetQuizWait", 2f);
        }
    }
    public void SetQuizWait()
    {
        SetQuiz();
    }
    public void OnBackBtnClick()
    {
        // Going back counts as a loss and still hides the parent after 2 seconds.
        StartCoroutine(WinLose(false));
    }
}
