namespace Sub.Net
{
    using System;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    public partial class MainWindow : Window
    {
        /// <summary>
        /// na and ba are the network and broadcast values of the one octet holding the mask
        /// boundary. ao is that octet's random value.
        /// </summary>
        private int na;
        private int ba;
        private int ao;
        /// <summary>
        /// These variables hold the octets after they are generated.
        /// </summary>
        private int oci1;
        private int oci2;
        private int oci3;
        private int oci4;
        /// <summary>
        /// Prefix length, always 8 to 29 because generateAdd sets it.
        /// </summary>
        private int smi;
        /// <summary>
        /// ans, abcs and asms hold the expected answers as digit strings with no dots, so checkasw
        /// can compare them as numbers with the user's dot-stripped input.
        /// </summary>
        private string ans;
        private string abcs;
        /// <summary>
        /// 1 after a correct check, otherwise 0. nextbutton_Click reads it to decide between a
        /// retry and a new problem.
        /// </summary>
        private int chkVal;
        private string asms;
        /// <summary>
        /// Counts wrong checks on the current problem. The show-answer button appears once it
        /// exceeds 2.
        /// </summary>
        private int trys;
        /// <summary>
        /// Dotted subnet mask for display. It is set only as a side effect of subMask.
        /// </summary>
        private string aipsm;
        /// <summary>
        /// show = 1 means that it will show the answer key and the user cannot edit
        /// show = 0 means the user can enter answer and check it.
        /// </summary>
        private int showA;
        private Random random = new Random();

        public MainWindow()
        {
            this.InitializeComponent();
            // start writes to named controls, so InitializeComponent must run first.
            this.start();
        }

        /// <summary>
        /// This method starts the program.
        /// </summary>
        private void start()
        {
            // Must run first, because every later step reads the octets and smi it sets.
            this.generateAdd();

            // The order matters: ao feeds na, and na feeds ba.
            this.ao = this.aswOct(this.smi); // sets ao to the octet number of the mask
            this.na = this.netaddress(this.ao, this.smi); //gets the network address for ankwser
            this.ba = this.bcaddress(this.na, this.smi); //gets broadcast for answer
            // Besides returning the dotless mask, this sets aipsm, which showaswbutton_Click
            // displays.
            this.asms = this.subMask(this.smi); //gets sub mask for answer
            this.ans = this.aswNStg(this.na, this.smi); // sets string output for na
            this.abcs = this.aswbcStg(this.ba, this.smi); // sets string output for ba
            this.trys = 0; //resets try counter
        }

        /// <summary>
        /// This method takes the mask value, calculates it into a subnet mask, and returns it as a string.
        /// </summary>
        /// <param name="mask">An Int</param>
        /// <returns>A string</returns>
        public String subMask(int mask)
        {
            int octet = 0; // starts var all subnet octets;
            // markval is the number of mask bits inside the boundary octet, from 0 to 7.
            int markval = this.maskval(mask); // finds determining octet mask value

            // Each step sets one more high bit: 0, 128, 192, 224, 240, 248, 252, 254.
            if (markval == 0)
            {
                octet = 0;
            }
            else if (markval == 1)
            {
                octet = 128;
            }
            else if (markval == 2)
            {
                octet = 192;
            }
            else if (markval == 3)
            {
                octet = 224;
            }
            else if (markval == 4)
            {
                octet = 240;
            }
            else if (markval == 5)
            {
                octet = 248;
            }
            else if (markval == 6)
            {
                octet = 252;
            }
            else if (markval == 7)
            {
                octet = 254;
            }

            string mask0 = octet.ToString();
            string ams = "";

            if (mask > 23)
            {
                ams = "255255255" + mask0;
                this.aipsm = "255.255.255." + mask0;
            }

            else if (mask < 24 && mask > 15)
            {
                ams = "255255" + mask0 + "0";
                this.aipsm = "255.255." + mask0 + ".0";
            }
            else if (mask < 16)
            {
                ams = "255" + mask0 + "00";
                this.aipsm = "255." + mask0 + ".0.0";
            }

            return ams;
        }

        /// <summary>
        /// This method concatonates the ba with the closest octets
        /// </summary>
        private string aswbcStg(int ba, int sm)
        {
            string temp = "";
            string snoc1 = this.oci1.ToString();
            string snoc2 = this.oci2.ToString();
            string snoc3 = this.oci3.ToString();
            string snba = ba.ToString();
            // Octets after the boundary are 255 in a broadcast. For example, oci1 10 at /12 with
            // ba 15 gives "1015255255".
            if (sm > 23)
            {
                temp = snoc1 + snoc2 + snoc3 + snba;
            }
            else if (sm < 24 && sm > 15)
            {
                temp = snoc1 + snoc2 + snba + "255";
            }
            else if (sm < 16)
            {
                temp = snoc1 + snba + "255255";
            }
            return temp;
        }

        /// <summary>
        /// This method concatonates the na with the closest octets
        /// </summary>
        private string aswNStg(int na, int sm)
        {
           string temp = "";
            string snoc1 = this.oci1.ToString();
            string snoc2 = this.oci2.ToString();
            string snoc3 = this.oci3.ToString();
            string snna = na.ToString();
            // Octets after the boundary are 0 in a network address. For example, /20 with na 16
            // gives oci1, oci2, "16" and "0" joined.
            if (sm > 23)
            {
                temp = snoc1 + snoc2 + snoc3 + snna;
            }
            else if (sm < 24 && sm > 15)
            {
                 temp = snoc1 + snoc2 + snna + "0";
            }
           else if (sm < 16)
            {
                 temp = snoc1 + snna + "00";
            }
            return temp;
        }

        /// <summary>
        /// this method takes the subnet mask and retirns the integer of the octest containing the Ip address
        /// </summary>
        public int aswOct(int sm){
            int temp = 0;
          // Picks the boundary octet: /24 to /29 use the fourth octet, /16 to /23 the third, and
          // /8 to /15 the second.
          if (sm > 23)
          {
              temp = this.oci4;
          }

          else if (sm < 24 && sm > 15)
          {
              temp = this.oci3;
          }
       else if (sm < 16)
          {
              temp = this.oci2;
          }
            return temp;
        }

        /// <summary>
        /// This method identifies the value 0-7 to diplay the correct sub-net mask
        /// </summary>
        public int maskval(int msk)
        {
            // Subtracts the bits of the full octets before the boundary. For example, 27 gives 3,
            // 20 gives 4 and 16 gives 0. Values below 8 are returned unchanged.
            int temp = msk;
            if (temp > 23)
            {
                temp = msk - 24;
            }
            else if (temp < 24 && temp > 15)
            {
                temp = msk - 16;
            }
            else if (temp < 16 && temp > 7)
            {
                temp = msk - 8;
            }
            else
            {
                temp = msk;
            }
            return temp;
        }

        /// <summary>
        /// This method figures out the network address for the correct sub-net address
        /// </summary>
        public int netaddress(int add, int mask)
        {
            int markval = this.maskval(mask);
            int netadd = 0;
            // markval 0 means the whole octet is host bits, so its network value is 0.
            if (markval == 0)
            {
                netadd = 0;
                return netadd;
            }
            else if (markval == 1)
            {
                // Integer division followed by multiplication rounds down to a multiple of the
                // block size 2^(8-markval). For example, with add 200 and markval 3, 200/32 is 6,
                // and 6*32 is 192.
                netadd = (add / 128);
                netadd = netadd * 128;
            }
            else if (markval == 2)
            {
                netadd = add / 64;
                netadd = netadd * 64;
            }
            else if (markval == 3)
            {
                netadd = add / 32;
                netadd = netadd * 32;
            }
            else if (markval == 4)
            {
                netadd = add / 16;
                netadd = netadd * 16;
            }
            else if (markval == 5)
            {
                netadd = add / 8;
                netadd = netadd * 8;
            }
            else if (markval == 6)
            {
                netadd = add / 4;
                netadd = netadd * 4;
            }
            else if (markval == 7)
            {
                netadd = add / 2;
                netadd = netadd * 2;
            }


            return netadd;
        }

        /// <summary>
        /// This method calculates the broadcast address
        /// </summary>
        public int bcaddress(int nadd, int mask)
        {
            int temp = nadd;
            int markval = this.maskval(mask);

            // Adds the block size minus 1. For example, 192 with markval 3 gives 223, and markval
            // 0 gives 255. Because nadd is a multiple of the block size, the result stays at or
            // below 255.
            if (markval == 0)
            {
                temp = temp + 255;
            }
            else if (markval == 1)
            {
                temp = temp + 127;
            }
            else if (markval == 2)
            {
                temp = temp + 63;
            }
            else if (markval == 3)
            {
                temp = temp + 31;
            }
            else if (markval == 4)
            {
                temp = temp + 15;
            }
            else if (markval == 5)
            {
                temp = temp + 7;
            }
            else if (markval == 6)
            {
                temp = temp + 3;
            }
            else if (markval == 7)
            {
                temp = temp + 1;
            }

            return temp;
        }

        /// <summary>
        /// This method is the main button that changes the buttons function
        /// </summary>
        public void check_Click(object sender, RoutedEventArgs e)
        {
            // showA 1 means the answers are on screen, so this button starts a new problem instead
            // of checking.
            if (this.showA == 0)
            {
                this.checkasw();
                if (this.chkVal == 1)
                {
                    this.rightwrong.Text = "Good Job, You got it right.";
                    this.nextbutton.Content = "Next Problem";
                    this.nextbutton.Background = Brushes.Lime;
                    this.check.Content = "Check Answer";
                    this.showaswbutton.Visibility = Visibility.Hidden;
                    this.message.Visibility = Visibility.Visible;
                }
                else
                {
                    // Incremented before error() so that the third wrong check reveals the
                    // show-answer button.
                    this.trys++;
                    this.error();
                }
            }
            else
            {
                this.check.Content = "Check Answer";
                this.check.Background = Brushes.DarkGray;
                this.resetform();
            }
        }

        /// <summary>
        /// This method checks the answer when user clicks check button.
        /// </summary>
        private void checkasw()
        {
            // These strings are always built from non-negative ints, with at most 12 digits, so
            // they parse into a long.
            long input1 = long.Parse(this.ans);
            long input2 = long.Parse(this.abcs);
            long input3 = long.Parse(this.asms);
            string bc1 = this.unbox.Text.Replace(".", "");
            string bc2 = this.ubcbox.Text.Replace(".", "");
            string bc3 = this.usmbox.Text.Replace(".", "");

            long texta = 0;
            long textb = 0;
            long textc = 0;

            // Empty, non-numeric or overflowing input throws here. The catch leaves the value 0,
            // so the comparison below fails.
            try
            {
                texta = long.Parse(bc1);
            }
            catch
            {
                this.error();
            }

            try
            {
                textb = long.Parse(bc2);
            }
            catch
            {
                this.error();
            }

            try
            {
                textc = long.Parse(bc3);
            }
            catch
            {
                this.error();
            }

            // All three answers must match for the check to count as correct.
            if (input1 == texta && input2 == textb && input3 == textc)
            {
                this.chkVal = 1;
            }
            else
            {
                this.chkVal = 0;
            }
        }

        /// <summary>
        /// This method displays an error message
        /// </summary>
        public void error()
        {
            this.rightwrong.Text = "You had an error.";
            this.nextbutton.Content = "Try Again";
            this.nextbutton.Background = Brushes.Red;
            this.errImg.Visibility = Visibility.Visible;
            if (this.trys > 2)
            {
                this.showaswbutton.Visibility = Visibility.Visible;
            }
            else
            {
                this.showaswbutton.Visibility = Visibility.Hidden;
            }

            this.message.Visibility = Visibility.Visible;
        }

        /// <summary>
        ///  This method is the next button on the screen
        /// </summary>
        public void nextbutton_Click(object sender, RoutedEventArgs e)
        {
            // After a wrong answer, the same problem stays so the user can retry.
            if (this.chkVal == 0)
            {
                this.message.Visibility = Visibility.Hidden;
                this.errImg.Visibility = Visibility.Hidden;
            }
            else
            {
                this.resetform();
                this.message.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// This method resets the form after the next button is clicked
        /// </summary>
        private void resetform()
        {
            // The answer boxes are cleared before start so shown answers do not carry over to the
            // new problem.
            this.unbox.Text = String.Empty;
            this.ubcbox.Text = String.Empty;
            this.usmbox.Text = String.Empty;
            this.nbox.Text = String.Empty;
            this.bcbox.Text = String.Empty;
            this.smbox.Text = String.Empty;
            this.showA = 0;
            this.start();
        }

        /// <summary>
        /// This method generates the initial random IP address.
        /// </summary>
        public void generateAdd()
        {
            // The upper bound of Random.Next is exclusive, so octets fall in 1 to 253 and the
            // prefix in 8 to 29.
            this.oci1 = this.random.Next(1, 254);
            this.oci2 = this.random.Next(1, 254);
            this.oci3 = this.random.Next(1, 254);
            this.oci4 = this.random.Next(1, 254);
            this.smi = this.random.Next(8, 30);

            this.qadd.Text = this.oci1 + "." + this.oci2 + "." + this.oci3 + "." + this.oci4 + " /" + this.smi;
        }

        /// <summary>
        /// This method will start the help file
        /// </summary>
        private void MenuItem_Clickhelp(object sender, RoutedEventArgs e)
        {
            string path = @"C:\Sub.Net\help.txt";
            try
            {
                // Any failure to start it, including a missing file, ends in the message below.
                Process.Start(path);
            }
            catch
            {
                MessageBox.Show("Help File Missing", "Error");
            }
        }

        /// <summary>
        /// This method exits the program.
        /// </summary>
        private void MenuItem_Clickexit(object sender, RoutedEventArgs e)
        {
            Application.Current.Shutdown();
        }

        /// <summary>
        /// This method resets the program with a new problem
        /// </summary>
        private void MenuItem_Clickrl(object sender, RoutedEventArgs e)
        {
            this.start();
        }

        /// <summary>
        /// This method show the correct answer if the user clicks button.
        /// </summary>
        private void showaswbutton_Click(object sender, RoutedEventArgs e)
        {
            this.showaswbutton.Visibility = Visibility.Hidden;
            this.message.Visibility = Visibility.Hidden;
            this.errImg.Visibility = Visibility.Hidden;
            // With showA 1, the next click on check starts a new problem.
            this.showA = 1;
            this.check.Content = "New Problem";
            this.check.Background = Brushes.Aqua;
            this.nbox.Text = this.aipn(this.na, this.smi);
            this.bcbox.Text = this.aipbc(this.ba, this.smi);
            this.smbox.Text = this.aipsm;
        }

        /// <summary>
        /// This method concatonates the broad cast address to an output string
        /// </summary>
        private string aipbc(int ba, int smi)
        {
           string temp = "";
            if (smi > 23)
            {
                // Same layout as aswbcStg, but with dots for display.
                temp = this.oci1 + "." + this.oci2 + "." + this.oci3 + "." + ba;
            }
            else if (smi < 24 && smi > 15)
            {
                temp = this.oci1 + "." + this.oci2 + "." + ba + ".255";
            }
            else if (smi < 16)
            {
                temp = this.oci1 + "." + ba + ".255.255";
            }
            return temp;
        }

        /// <summary>
        /// This method concatonates the network address into an output string.
        /// </summary>
       private string aipn(int na, int smi)
        {
            string temp = "";
           if (smi > 23)
           {
               // Same layout as aswNStg, but with dots for display.
               temp = this.oci1 + "." + this.oci2 + "." + this.oci3 + "." + na;
           }
           else if (smi < 24 && smi > 15)
           {
               temp = this.oci1 + "." + this.oci2 + "." + na + ".0";
           }
          else  if (smi < 16)
           {
               temp = this.oci1 + "." + na + ".0.0";
           }
            return temp;
        }
    }
}
