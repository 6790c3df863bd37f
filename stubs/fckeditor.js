// Stand-in for the FCKeditor rich text editor, which no package registry serves: UIHelper.FckTextBox
// writes a textarea and calls new FCKeditor(name).ReplaceTextarea(). Here the textarea itself stays
// the editor (its HTML is edited as text) and takes the given height.
function FCKeditor(instanceName) {
    this.InstanceName = instanceName;
    this.Height = 200;
}

FCKeditor.prototype.ReplaceTextarea = function () {
    document.getElementById(this.InstanceName).style.height = this.Height + 'px';
};
