/*
 * Shows and handles loan offers, one box per loan slot. `reset` fills each box from the global
 * loan arrays, and `accept` either takes out a loan or repays it in full. The static `loancheck`
 * charges a monthly installment whenever the day within a 28-day month matches the loan's payment
 * day. It then sets `refresh` so that `Update` redraws the boxes.
 */
using UnityEngine;
using I2.Loc;
public class loanManager : MonoBehaviour {
	public LoanBoxPointers[]boxes;
	public _main globs;
	public static bool refresh;
	public static loanManager me=null;
	private void OnEnable()
	{
		me=this;
		reset();
	}
	
	private void Update ()
	{
		if(refresh)
		{
			reset();
			refresh=false;
		}
	}
	
	public void reset()
	{
		globs=_main.vars();
		
		for(int i=0;i<boxes.Length;i++)
		{
			if(globs.loanOut[i])
			{
				// Dates use 336-day years of twelve 28-day months. Due day 400 gives year
				// 400/336+1 = 2, month 14%12+1 = 3 and day 8+1 = 9.
				int year1=Mathf.FloorToInt((globs.loanDueDate[i]/336))+1;
				int month1=Mathf.FloorToInt((globs.loanDueDate[i]/28))%12+1;
				int day1=(globs.loanDueDate[i]%28)+1;
				boxes[i].amount.text=LocalizationManager.GetTermTranslation("Loan Amount")+": $"+(globs.loanAmounts[i]).ToString("N0")+"K";
				boxes[i].term.text=LocalizationManager.GetTermTranslation("Due")+": <size=15>M</size>"+(month1)+" <size=15>D</size>"+day1+" <size=15>Y</size>"+year1;
				boxes[i].remaingDue.text=LocalizationManager.GetTermTranslation("Due")+": $"+(globs.loanRemaining[i]).ToString("N0")+"K";
				boxes[i].buttonText.text=LocalizationManager.GetTermTranslation("Repay");
				// The repay button works only when cash covers the full remaining balance.
				if(globs.money<globs.loanRemaining[i])
				{
					boxes[i].button.interactable=false;
				}
				else
				{
					boxes[i].button.interactable=true;
				}
			} 
			else 
			{
				boxes[i].amount.text=LocalizationManager.GetTermTranslation("Loan Amount")+": $"+(globs.loanAmounts[i]).ToString("N0")+"K";
				boxes[i].term.text=LocalizationManager.GetTermTranslation("Term")+": "+LocalizationManager.GetTermTranslation("1 Year");
				boxes[i].remaingDue.text=LocalizationManager.GetTermTranslation("Repay")+": $"+(globs.repayAmounts[i]).ToString("N0")+"K";
				boxes[i].buttonText.text=LocalizationManager.GetTermTranslation("Accept");
				boxes[i].button.interactable=true;
			}
		}
	}
	
	public void accept(int i)
	{
		if(globs.loanOut[i])
		{
			// Repaying charges the whole remaining balance at once and clears the slot.
			globs.expenseothertype(globs.loanRemaining[i],4);
			globs.loanOut[i]=false;
			globs.loanRemaining[i]=0;
			globs.loanDueDate[i]=0;	
		}
		else
		{
			globs.revenueothertype(globs.loanAmounts[i],4, false);
			globs.loanOut[i]=true;
			globs.loanRemaining[i]=globs.repayAmounts[i];
			// A new loan is due one year (336 days) later, with payments on the same month-day.
			// Taking it on day 50 gives due day 386 and payment day 22.
			globs.loanDueDate[i]=globs.day+336;
			globs.loanPaymentDay[i]=globs.day%(28);
		}
		reset();
	}
	
	public static void loancheck()
	{
		_main globs=_main.vars();
		for(int i=0;i<globs.loanOut.Length;i++)
		{
			if(globs.loanOut[i])
			{
				if(globs.loanPaymentDay[i]==globs.day%28)
				{
					// Each installment is one twelfth of the total repay amount. The slot closes
					// on the first payment day at or after the due date.
					globs.expenseothertype(globs.repayAmounts[i]/12f,4);
					globs.loanRemaining[i]-=globs.repayAmounts[i]/12f;
					if(globs.loanDueDate[i]<=globs.day)
					{
						globs.loanOut[i]=false;
						globs.loanDueDate[i]=0;
					}
					refresh=true;
				}
			}
		}
	}
}
