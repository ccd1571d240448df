// abcd1234.js - sample Calc Tool file for Calc Helper, the README's example

function getCheckBoxList() {
    return [["box4","box5"],["box12"]];
}

var calc_controlled = ["box3"];

// Global Variables
var total = 0;

SFForms.StorageManager.setValue(formInstanceId, 'box1', entity.name);
SFForms.StorageManager.setValue(formInstanceId, individual.isMarried ? 'box7' : 'box8', individual.spouseName);
SFForms.StorageManager.setValue(formInstanceId, 'box11', preparer.name);

// End of Dataflow

// Form Calcs
box2 = calcTotal(box1.to_f(), box99.to_f());
SFForms.StorageManager.setValue(formInstanceId, 'box2', box2);
box3 = box1.to_f();
box9 = roundTo(box2.to_f() + box8.to_f(), 2);
SFForms.StorageManager.setValue(formInstanceId, 'box9', box9);

// 2D Barcodes
var barcodeText = [box1, box2, box3].join('\t');

// Call Methods/Tables
function calcTotal(a, b) {
    return a + b;
}

function formatSsn(ssn) {
    return ssn.replace(/-/g, '');
}

function roundTo(value, places) {
    var factor = Math.pow(10, places);
    return Math.round(value * factor) / factor;
}
