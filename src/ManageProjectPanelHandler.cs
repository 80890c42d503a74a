/*
 * Shows each of three teams' current project and first two queued projects as up to three buttons,
 * and opens a detail panel for the chosen one. Reset and OnEnable run the same refresh.
 * ProjectManager.me.checker() runs first. Then, for each team, the three buttons are hidden and
 * shown again only for slots that hold a project. ViewProject maps a button number to a team and
 * slot, hands that project to the AboutProjectTemplateHandler inside AboutProjPanel, shows that
 * panel and hides this one.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using I2.Loc;
using System.Linq;

public class ManageProjectPanelHandler : MonoBehaviour {

    /// <summary>
    /// Index j matches team j+1: Teams[0] shows team1Queue and teamProjects[0].
    /// </summary>
    public TeamButtonHolder[] Teams;
    public TextMeshProUGUI Header;
    public AboutProjectTemplateHandler AboutProj;
    public GameObject AboutProjPanel;

	public void Reset(){
		// checker is called before the queues and teamWorking are read.
		ProjectManager.me.checker();
        Header.text = LocalizationManager.GetTermTranslation("Manage Projects");
		
		Project[] arr;
		// j steps through team indices 0, 1 and 2 across the three repeated blocks.
		int j = 0;
		// Queue.ToArray keeps queue order, so arr[0] is the next project to be dequeued.
		arr = ProjectManager.me.team1Queue.ToArray();
		// All three slots start hidden, so a slot whose project is gone from the queue disappears.
		Teams[j].projectButtons[0].SetActive(false);
		Teams[j].projectButtons[1].SetActive(false);
		Teams[j].projectButtons[2].SetActive(false);
		
		// Slot 0 is the project the team is working on and shows only while teamWorking is set.
		if(ProjectManager.me.teamWorking[0])
		{
			Teams[j].projectButtons[0].SetActive(true);
			// The label is the TextMeshProUGUI on the button's first child, so each button must
			// keep its text as child 0.
			Teams[j].projectButtons[0].gameObject.transform.GetChild(0).gameObject.GetComponent<TextMeshProUGUI >().text = ProjectManager.me.teamProjects[0].name;
		}
		
		// Slots 1 and 2 show the first two queued projects, and later entries get no button.
		if(arr.Length >= 1 ){
			Teams[j].projectButtons[1].SetActive(true);
			Teams[j].projectButtons[1].gameObject.transform.GetChild(0).gameObject.GetComponent<TextMeshProUGUI >().text = arr[0].name;
		}
		if(arr.Length >= 2){
			Teams[j].projectButtons[2].SetActive(true);
			Teams[j].projectButtons[2].gameObject.transform.GetChild(0).gameObject.GetComponent<TextMeshProUGUI >().text = arr[1].name;
		}


		// The same steps repeat for team 2, then team 3.
		j++;
		arr = ProjectManager.me.team2Queue.ToArray();
		Teams[j].projectButtons[0].SetActive(false);
		Teams[j].projectButtons[1].SetActive(false);
		Teams[j].projectButtons[2].SetActive(false);
		
		if(ProjectManager.me.teamWorking[1])
		{
			Teams[j].projectButtons[0].SetActive(true);
			Teams[j].projectButtons[0].gameObject.transform.GetChild(0).gameObject.GetComponent<TextMeshProUGUI >().text = ProjectManager.me.teamProjects[1].name;
		}
		
		if(arr.Length >= 1 ){
			Teams[j].projectButtons[1].SetActive(true);
			Teams[j].projectButtons[1].gameObject.transform.GetChild(0).gameObject.GetComponent<TextMeshProUGUI >().text = arr[0].name;
		}
		if(arr.Length >= 2){
			Teams[j].projectButtons[2].SetActive(true);
			Teams[j].projectButtons[2].gameObject.transform.GetChild(0).gameObject.GetComponent<TextMeshProUGUI >().text = arr[1].name;
		}


		j++;
		arr = ProjectManager.me.team3Queue.ToArray();
		Teams[j].projectButtons[0].SetActive(false);
		Teams[j].projectButtons[1].SetActive(false);
		Teams[j].projectButtons[2].SetActive(false);
		
		if(ProjectManager.me.teamWorking[2])
		{
			Teams[j].projectButtons[0].SetActive(true);
			Teams[j].projectButtons[0].gameObject.transform.GetChild(0).gameObject.GetComponent<TextMeshProUGUI >().text = ProjectManager.me.teamProjects[2].name;
		}
		
		if(arr.Length >= 1 ){
			Teams[j].projectButtons[1].SetActive(true);
			Teams[j].projectButtons[1].gameObject.transform.GetChild(0).gameObject.GetComponent<TextMeshProUGUI >().text = arr[0].name;
		}
		if(arr.Length >= 2){
			Teams[j].projectButtons[2].SetActive(true);
			Teams[j].projectButtons[2].gameObject.transform.GetChild(0).gameObject.GetComponent<TextMeshProUGUI >().text = arr[1].name;
		}
	}
	
	


	/// <summary>
	/// Runs the same refresh as Reset, so any change to one has to be copied to the other.
	/// </summary>
	void OnEnable()
	{	
		ProjectManager.me.checker();
        Header.text = LocalizationManager.GetTermTranslation("Manage Projects");
		
		Project[] arr;
		int j = 0;
		arr = ProjectManager.me.team1Queue.ToArray();
		Teams[j].projectButtons[0].SetActive(false);
		Teams[j].projectButtons[1].SetActive(false);
		Teams[j].projectButtons[2].SetActive(false);
		
		if(ProjectManager.me.teamWorking[0])
		{
			Teams[j].projectButtons[0].SetActive(true);
			Teams[j].projectButtons[0].gameObject.transform.GetChild(0).gameObject.GetComponent<TextMeshProUGUI >().text = ProjectManager.me.teamProjects[0].name;
		}
		
		if(arr.Length >= 1 ){
			Teams[j].projectButtons[1].SetActive(true);
			Teams[j].projectButtons[1].gameObject.transform.GetChild(0).gameObject.GetComponent<TextMeshProUGUI >().text = arr[0].name;
		}
		if(arr.Length >= 2){
			Teams[j].projectButtons[2].SetActive(true);
			Teams[j].projectButtons[2].gameObject.transform.GetChild(0).gameObject.GetComponent<TextMeshProUGUI >().text = arr[1].name;
		}


		j++;
		arr = ProjectManager.me.team2Queue.ToArray();
		Teams[j].projectButtons[0].SetActive(false);
		Teams[j].projectButtons[1].SetActive(false);
		Teams[j].projectButtons[2].SetActive(false);
		
		if(ProjectManager.me.teamWorking[1])
		{
			Teams[j].projectButtons[0].SetActive(true);
			Teams[j].projectButtons[0].gameObject.transform.GetChild(0).gameObject.GetComponent<TextMeshProUGUI >().text = ProjectManager.me.teamProjects[1].name;
		}
		
		if(arr.Length >= 1 ){
			Teams[j].projectButtons[1].SetActive(true);
			Teams[j].projectButtons[1].gameObject.transform.GetChild(0).gameObject.GetComponent<TextMeshProUGUI >().text = arr[0].name;
		}
		if(arr.Length >= 2){
			Teams[j].projectButtons[2].SetActive(true);
			Teams[j].projectButtons[2].gameObject.transform.GetChild(0).gameObject.GetComponent<TextMeshProUGUI >().text = arr[1].name;
		}


		j++;
		arr = ProjectManager.me.team3Queue.ToArray();
		Teams[j].projectButtons[0].SetActive(false);
		Teams[j].projectButtons[1].SetActive(false);
		Teams[j].projectButtons[2].SetActive(false);
		
		if(ProjectManager.me.teamWorking[2])
		{
			Teams[j].projectButtons[0].SetActive(true);
			Teams[j].projectButtons[0].gameObject.transform.GetChild(0).gameObject.GetComponent<TextMeshProUGUI >().text = ProjectManager.me.teamProjects[2].name;
		}
		
		if(arr.Length >= 1 ){
			Teams[j].projectButtons[1].SetActive(true);
			Teams[j].projectButtons[1].gameObject.transform.GetChild(0).gameObject.GetComponent<TextMeshProUGUI >().text = arr[0].name;
		}
		if(arr.Length >= 2){
			Teams[j].projectButtons[2].SetActive(true);
			Teams[j].projectButtons[2].gameObject.transform.GetChild(0).gameObject.GetComponent<TextMeshProUGUI >().text = arr[1].name;
		}
	}
	

	void OnDisable() {
		
		
	}


	/// <summary>
	/// projnum runs from 0 to 8, with team = projnum / 3 and slot = projnum % 3. For example, 5 is
	/// team 2's second queued project (proj2[1]).
	/// </summary>
	public void ViewProject( int projnum ){
		// Starts as a blank project, which is what the panel gets for any projnum outside 0 to 8.
		Project t = new Project();
		Project[] proj1 = ProjectManager.me.team1Queue.ToArray();
		Project[] proj2 ;
		Project[] proj3;
		proj2 = ProjectManager.me.team2Queue.ToArray();
		proj3 = ProjectManager.me.team3Queue.ToArray();
		print(projnum);

		switch(projnum){
		case 0:
			// isnotprimary is false for a project in progress and true for a queued one.
			AboutProjPanel.transform.GetChild(0).GetChild(1).GetComponent<AboutProjectTemplateHandler>().isnotprimary = false;
			t = ProjectManager.me.teamProjects[0];
			break;
		case 1:
			// If the queued slot no longer exists, the buttons are refreshed and the method
			// returns without opening the panel.
			if(proj1.Length >= 1){
				t = proj1[0];
			} else { Reset(); return; }
			AboutProjPanel.transform.GetChild(0).GetChild(1).GetComponent<AboutProjectTemplateHandler>().isnotprimary = true;
			break;
		case 2:
			if(proj1.Length >= 2){
				t = proj1[1];
			} else { Reset(); return; }
			AboutProjPanel.transform.GetChild(0).GetChild(1).GetComponent<AboutProjectTemplateHandler>().isnotprimary = true;
			break;
		case 3:
			AboutProjPanel.transform.GetChild(0).GetChild(1).GetComponent<AboutProjectTemplateHandler>().isnotprimary = false;
			t = ProjectManager.me.teamProjects[1];
			break;
		case 4:
			if(proj2.Length >= 1){
				t = proj2[0];
			} else { Reset(); return; }
			AboutProjPanel.transform.GetChild(0).GetChild(1).GetComponent<AboutProjectTemplateHandler>().isnotprimary = true;
			break;
		case 5:
			if(proj2.Length >= 2){
				t = proj2[1];
			} else { Reset(); return; }
			AboutProjPanel.transform.GetChild(0).GetChild(1).GetComponent<AboutProjectTemplateHandler>().isnotprimary = true;
			break;
		case 6:
			AboutProjPanel.transform.GetChild(0).GetChild(1).GetComponent<AboutProjectTemplateHandler>().isnotprimary = false;
			t = ProjectManager.me.teamProjects[2];
			break;
		case 7:
			if(proj3.Length >= 1){
				t = proj3[0];
			} else { Reset(); return; }
			AboutProjPanel.transform.GetChild(0).GetChild(1).GetComponent<AboutProjectTemplateHandler>().isnotprimary = true;
			break;
		case 8:
			if(proj3.Length >= 2){
				t = proj3[1];
			} else { Reset(); return; }
			AboutProjPanel.transform.GetChild(0).GetChild(1).GetComponent<AboutProjectTemplateHandler>().isnotprimary = true;
			break;
		}
		
		// The handler must sit at child 1 of AboutProjPanel's child 0, the same path each case
		// above uses.
		AboutProjPanel.transform.GetChild(0).GetChild(1).GetComponent<AboutProjectTemplateHandler>().TheProject = t;
		AboutProjPanel.SetActive(true);
		// This panel hides itself while the detail panel is open.
		gameObject.SetActive(false);
	}


    public void ViewTeam(int teamnum) {
		
	}
}
