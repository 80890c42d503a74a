/*
 * Lists employees in pages of ten, reusing a growing pool of row objects cloned from template.
 * reset pages through all of globs.EmployeeData, or, when seconday is set, only through the
 * employees whose team equals showteam. changepage and SwitchTeamView set the page or team and
 * call reset, and OnEnable starts again at page 0. reset also shows the monthly salary total, the
 * page buttons that fit the count and a header, then scrolls the list back to the top.
 */
using UnityEngine;
using System.Collections.Generic;
using TMPro;
using UnityEngine.UI;
using I2.Loc;

public class ManageEmployeeHandler : MonoBehaviour {
    public GameObject template;
    public List<GameObject> Objs = new List<GameObject>();

    public _main globs;
    /// <summary>
    /// Set to the most recently enabled instance in OnEnable.
    /// </summary>
    public static ManageEmployeeHandler me;

    public bool once;

    public TextMeshProUGUI header;
    /// <summary>
    /// When false, every employee is listed; when true, only team showteam.
    /// </summary>
    public bool seconday ;
    public int showteam ;

    /// <summary>
    /// Zero-based page: page n shows entries n*10 to n*10+9.
    /// </summary>
    public int pagenum ;

    public GameObject[] numberbuttons ;

    public TextMeshProUGUI total ;

    public List<EmployeeData> teamEmpData = new List<EmployeeData>( );

    public void changepage( int num ){
    	pagenum = num; 
    	reset();
    }

    void OnEnable(){
        me = this;
		globs = _main.vars();
		pagenum = 0;
    	reset();
    }

    public void reset( ){
        globs = _main.vars( );        
        
        
        if(total != null){
            // Sums every employee's salary, whatever the mode or page.
            float ttotal = 0;

        
            for(int i = 0; i < globs.EmployeeData.Count; i++ ){
                ttotal += globs.EmployeeData[i].salary;                
            }
            total.text = LocalizationManager.GetTermTranslation("Monthly Total") + ": $" + ttotal.ToString("N0") + "K";
        }

        if(seconday == false){
        
            // Rows on this page: with 23 employees, page 2 gives min(10, 23-20) = 3. A page past
            // the end gives a negative count, so no rows show.
            int targetnum = Mathf.Min(10 ,globs.EmployeeData.Count - pagenum*10);

            for(int i = 0; i < numberbuttons.Length; i++ ){
            	numberbuttons[i].GetComponent<Button>().interactable = true;
            }
            // The current page's button is disabled to mark it, and the others stay clickable.
            numberbuttons[pagenum].GetComponent<Button>().interactable = false;
           

            //remove all buttons
            for(int i = 0; i < numberbuttons.Length; i++ ){
            	numberbuttons[i].SetActive(false);
            }


            // The page bar shows only for more than ten employees. Buttons 0 and 1 appear
            // together, and each further ten adds one, up to button 4 for more than forty.
            if(globs.EmployeeData.Count > 10 ){
            	numberbuttons[0].transform.parent.gameObject.SetActive(true);
            	numberbuttons[0].SetActive(true);
            	numberbuttons[1].SetActive(true);
            }
            else{
            	numberbuttons[0].transform.parent.gameObject.SetActive(false);
            }

             if(globs.EmployeeData.Count > 20 ){
            	numberbuttons[2].SetActive(true);
            }
             if(globs.EmployeeData.Count > 30 ){
            	numberbuttons[3].SetActive(true);
            }
             if(globs.EmployeeData.Count > 40 ){
            	numberbuttons[4].SetActive(true);
            }

            //add the number we want
            while(targetnum >  Objs.Count){
                GameObject g = Instantiate(template);
                g.transform.parent = this.transform;
                g.transform.localScale = new Vector3(1,1,1);
                Objs.Add(g);
            }

            int lastobj = 0;
            for(int i = 0; i < targetnum; i++)
            {
                // Row i takes employee i + pagenum*10 and rebuilds its display through Setup.
                Objs[i].GetComponent<EmployeeGeneralTemplateHandler>().Data = globs.EmployeeData[i+pagenum*10];
                Objs[i].GetComponent<EmployeeGeneralTemplateHandler>().Setup();
                
                Objs[i].SetActive(true);

                lastobj++;
            }

            //hide any unused objects
            for(int i = lastobj; i < Objs.Count; i++)
            {
                Objs[i].SetActive(false);
            }
            

            
            header.text = LocalizationManager.GetTermTranslation("Manage Employees") ;
            if(globs.EmployeeData.Count > 1)
                header.text +=  " - " + globs.EmployeeData.Count.ToString() + " " + LocalizationManager.GetTermTranslation("Employees")  ;
        
            // Invoke finds resetvert by name, so the method must keep that name. It runs 0.01 s
            // later instead of right away.
            base.Invoke("resetvert", 0.01f);
        }
        else{
        	
        	// This filtered list is rebuilt on every reset in team mode. Button interactable
        	// states are not changed in this branch.
        	teamEmpData = new List<EmployeeData>();
        	for(int i = 0; i < globs.EmployeeData.Count; i++)
        	{
        		if(globs.EmployeeData[i].team == showteam ){
        			teamEmpData.Add(globs.EmployeeData[i]);
        		}
        	}
            int targetnum = Mathf.Min(10 ,teamEmpData.Count - pagenum*10);

            

            //remove all buttons

            for(int i = 0; i < numberbuttons.Length; i++ ){
            	numberbuttons[i].SetActive(false);
            }


            if(teamEmpData.Count > 10 ){
            	numberbuttons[0].transform.parent.gameObject.SetActive(true);
            	numberbuttons[0].SetActive(true);
            	numberbuttons[1].SetActive(true);
            }
            else{
            	numberbuttons[0].transform.parent.gameObject.SetActive(false);
            }

             if(teamEmpData.Count > 20 ){
            	numberbuttons[2].SetActive(true);
            }
             if(teamEmpData.Count > 30 ){
            	numberbuttons[3].SetActive(true);
            }
             if(teamEmpData.Count > 40 ){
            	numberbuttons[4].SetActive(true);
            }

            //add the number we want
            while(targetnum >  Objs.Count){
                GameObject g = Instantiate(template);
                g.transform.parent = this.transform;
                g.transform.localScale = new Vector3(1,1,1);
                Objs.Add(g);
            }

            int lastobj = 0;
            for(int i = 0; i < targetnum; i++)
            {
                Objs[i].GetComponent<EmployeeGeneralTemplateHandler>().Data = teamEmpData[i+pagenum*10];
                Objs[i].GetComponent<EmployeeGeneralTemplateHandler>().Setup();
                
                Objs[i].SetActive(true);

                lastobj++;
            }

            //hide any unused objects
            for(int i = lastobj; i < Objs.Count; i++)
            {
                Objs[i].SetActive(false);
            }
            

            header.text = LocalizationManager.GetTermTranslation("Manage Employees") ;
            if(globs.EmployeeData.Count > 1)
                header.text +=  " - " + globs.EmployeeData.Count.ToString()  + "  - " + LocalizationManager.GetTermTranslation("Team " + ( showteam + 1 ) ) + " - " +  LocalizationManager.GetTermTranslation("Employees")  ;

            base.Invoke("resetvert", 0.01f);
        }


    }
    public void resetvert(){
        
        // Needs a ScrollRect on the parent; a value of 1 is the top of the scroll range.
        this.transform.parent.gameObject.GetComponent<ScrollRect>().verticalNormalizedPosition = 1;
    }
    public void SwitchTeamView(int num ){
    	// The page goes back to 0 so an old page index can't run past the new team's list.
    	pagenum = 0;
    	showteam = num;
    	reset();
    }

}
